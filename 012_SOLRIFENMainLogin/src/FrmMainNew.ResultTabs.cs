/*
 * Builds and manages the result tabs of a document comparison inside the active leaf of
 * tbgImportFile. TranTabInit reads Trantype and, for each result kind it needs ("相同", "相似", "不同"),
 * either clears and selects the existing tab or creates a new list view in a new tab. The new list
 * views are stored in the fields lvalikefile, lvlikefile and lvnotlikefile, which the later
 * handlers and dialogs then use. ShowLikeFile runs on a left click in the "相同" list. It finds the
 * run of adjacent rows that share the clicked row's background colour and passes that group to
 * frm_FileIn. tabGroups_PageCloseRequest_1 stops the quick navigation tabs from being closed, and
 * Dispose releases the designer components.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using Word = Microsoft.Office.Interop.Word;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Excel = Microsoft.Office.Interop.Excel;

using SOLRIFEN.Utility;
using Crownwood.DotNetMagic.Common;
using SOLRIFEN.Log;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew
    {
        #region 窗体方法
        /// <summary>
        /// 加载文档对比Tab
        /// </summary>
        private void TranTabInit() {
            // An empty catch wraps the whole method, so any failure while building tabs is
            // swallowed. Tabs added before the failure stay in place, and the method simply
            // returns.
            try
            {
                // The tab group and the split container must both exist. Without either one, no
                // tab is touched and the panel is not expanded.
                if (tbgImportFile == null || oneseftsp == null)
                {
                    return;
                }
                // b records whether the active leaf already has a page whose title contains the
                // wanted text. It is reset before each of the three sections.
                bool b = false;
                // The second panel of oneseftsp is expanded before any list is prepared, so the
                // result tabs are visible afterwards.
                oneseftsp.Panel2Collapsed = false;
                #region 加载相同列表
                //加载相同文档到
                if (this.Trantype == 0 || this.Trantype == 1)
                {
                    // Trantype 0 satisfies the test in all three sections and prepares every list;
                    // 1, 2 and 3 each prepare only the "相同", "相似" or "不同" list.
                    b = false;
                    // Titles are matched with Contains, not equality. Every page whose title
                    // includes the text is selected, and for each one the list held in the field
                    // is cleared.
                    foreach (Crownwood.DotNetMagic.Controls.TabPage tb in this.tbgImportFile.ActiveLeaf.TabPages)
                    {
                        if (tb.Title.Contains("相同"))
                        {
                            tb.Selected = true;
                            // This clears the list view referenced by the field, not the page's
                            // own control. It relies on lvalikefile still pointing to the list
                            // created when the page was first added.
                            this.lvalikefile.Items.Clear();
                            b = true;
                        }
                    }
                    // No matching page exists yet, so a new list view is built and assigned to the
                    // field. Any earlier reference held there is replaced.
                    if (!b)
                    {
                        // Nine columns are created in display order. The last column, "相同文档",
                        // holds the path of the matching document; widths are in pixels.
                        this.lvalikefile = new DoubleBufferListView();
                        System.Windows.Forms.ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();
                        columnHeader.Width = 150;
                        columnHeader.Text = "名称";
                        System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
                        columnHeader2.Width = 80;
                        columnHeader2.Text = "大小";
                        System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
                        columnHeader3.Width = 80;
                        columnHeader3.Text = "类型";
                        System.Windows.Forms.ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
                        columnHeader4.Width = 80;
                        columnHeader4.Text = "锁定状态";
                        System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
                        columnHeader5.Width = 80;
                        columnHeader5.Text = "修改日期";
                        System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
                        columnHeader6.Width = 80;
                        columnHeader6.Text = "访问日期";
                        System.Windows.Forms.ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
                        columnHeader7.Width = 80;
                        columnHeader7.Text = "创建日期";
                        System.Windows.Forms.ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
                        columnHeader8.Width = 300;
                        columnHeader8.Text = "文档路径";
                        System.Windows.Forms.ColumnHeader columnHeader9 = new System.Windows.Forms.ColumnHeader();
                        columnHeader9.Width = 300;
                        columnHeader9.Text = "相同文档";
                        lvalikefile.Columns.Add(columnHeader);
                        lvalikefile.Columns.Add(columnHeader2);
                        lvalikefile.Columns.Add(columnHeader3);
                        lvalikefile.Columns.Add(columnHeader4);
                        lvalikefile.Columns.Add(columnHeader5);
                        lvalikefile.Columns.Add(columnHeader6);
                        lvalikefile.Columns.Add(columnHeader7);
                        lvalikefile.Columns.Add(columnHeader8);
                        lvalikefile.Columns.Add(columnHeader9);
                        // Details view with full-row selection and check boxes, so each row shows
                        // all columns and can be ticked.
                        lvalikefile.View = System.Windows.Forms.View.Details;
                        lvalikefile.FullRowSelect = true;
                        this.lvalikefile.AllowDrop = true;
                        lvalikefile.CheckBoxes = true;
                        // Click previews the file, MouseClick opens the group dialog in
                        // ShowLikeFile, and DoubleClick uses the same preview handler as the other
                        // lists.
                        this.lvalikefile.Click += new EventHandler(previewalikefile);
                        this.lvalikefile.MouseClick += new MouseEventHandler(ShowLikeFile);
                        this.lvalikefile.DoubleClick += new EventHandler(this.rmfilePreview_Click);
                        this.lvalikefile.ItemDrag += new ItemDragEventHandler(listViewALike_ItemDrag);
                        // ItemChecked is wired to the same handler in all three lists.
                        lvalikefile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);
                        this.lvalikefile.ContextMenuStrip = this.rmnuTranFile;

                        // 把listview赋给tabpage
                        Crownwood.DotNetMagic.Controls.TabPage tabPage = NewTabPage(Common.TabType.other, "相同", lvalikefile);
                        this.tbgImportFile.ActiveLeaf.TabPages.Add(tabPage);
                    }
                }
                #endregion
                #region 加载相似列表
                // Same pattern for the "相似" list, chosen by Trantype 0 or 2.
                if (this.Trantype == 0 || this.Trantype == 2)
                {
                    b = false;
                    foreach (Crownwood.DotNetMagic.Controls.TabPage tb in this.tbgImportFile.ActiveLeaf.TabPages)
                    {
                        if (tb.Title.Contains("相似"))
                        {
                            tb.Selected = true;
                            // As with the "相同" list, this clears the list view held in lvlikefile.
                            this.lvlikefile.Items.Clear();
                            b = true;
                        }
                    }
                    if (!b)
                    {
                        // Unlike the "相同" list, this one has narrower size and type columns, grid
                        // lines, multi-select, column sorting and an image list. It has no
                        // MouseClick group dialog.
                        this.lvlikefile = new DoubleBufferListView();
                        System.Windows.Forms.ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();
                        columnHeader.Width = 150;
                        columnHeader.Text = "名称";
                        System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
                        columnHeader2.Width = 60;
                        columnHeader2.Text = "大小";
                        System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
                        columnHeader3.Width = 60;
                        columnHeader3.Text = "类型";
                        System.Windows.Forms.ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
                        columnHeader4.Width = 80;
                        columnHeader4.Text = "锁定状态";
                        System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
                        columnHeader5.Width = 80;
                        columnHeader5.Text = "修改日期";
                        System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
                        columnHeader6.Width = 80;
                        columnHeader6.Text = "访问日期";
                        System.Windows.Forms.ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
                        columnHeader7.Width = 80;
                        columnHeader7.Text = "创建日期";
                        System.Windows.Forms.ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
                        columnHeader8.Width = 300;
                        columnHeader8.Text = "文档路径";
                        System.Windows.Forms.ColumnHeader columnHeader9 = new System.Windows.Forms.ColumnHeader();
                        columnHeader9.Width = 300;
                        columnHeader9.Text = "相似文档";
                        lvlikefile.Columns.Add(columnHeader);
                        lvlikefile.Columns.Add(columnHeader2);
                        lvlikefile.Columns.Add(columnHeader3);
                        lvlikefile.Columns.Add(columnHeader4);
                        lvlikefile.Columns.Add(columnHeader5);
                        lvlikefile.Columns.Add(columnHeader6);
                        lvlikefile.Columns.Add(columnHeader7);
                        lvlikefile.Columns.Add(columnHeader8);
                        lvlikefile.Columns.Add(columnHeader9);
                        lvlikefile.View = System.Windows.Forms.View.Details;
                        lvlikefile.FullRowSelect = true;
                        this.lvlikefile.MultiSelect = true;
                        this.lvlikefile.CheckBoxes = true;
                        this.lvlikefile.GridLines = true;
                        this.lvlikefile.ContextMenuStrip = this.rmnuTranFile;
                        this.lvlikefile.Click += new EventHandler(previewlikefile);
                        lvlikefile.DoubleClick += new EventHandler(this.rmfilePreview_Click);
                        this.lvlikefile.ColumnClick += new ColumnClickEventHandler(lvw_ColumnClick);
                        // lvlikefile and lvnotlikefile share the same lvwColumnSorter instance, so
                        // whatever sort settings that object holds apply to both lists.
                        this.lvlikefile.ListViewItemSorter = this.lvwColumnSorter;
                        this.lvlikefile.SmallImageList = this.imageList1;

                        // MouseDown runs FileMenuEnabled before the shared context menu
                        // rmnuTranFile can open.
                        lvlikefile.MouseDown += new MouseEventHandler(FileMenuEnabled);
                        lvlikefile.ItemDrag += new ItemDragEventHandler(listViewLike_ItemDrag);
                        lvlikefile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);

                        // 把listview赋给tabpage
                        Crownwood.DotNetMagic.Controls.TabPage tabPage = NewTabPage(Common.TabType.other, "相似", lvlikefile);
                        this.tbgImportFile.ActiveLeaf.TabPages.Add(tabPage);
                    }
                }
                #endregion
                #region 加载不同列表
                // Same pattern for the "不同" list, chosen by Trantype 0 or 3.
                if (this.Trantype == 0 || this.Trantype == 3)
                {
                    b = false;
                    foreach (Crownwood.DotNetMagic.Controls.TabPage tb in this.tbgImportFile.ActiveLeaf.TabPages)
                    {
                        if (tb.Title.Contains("不同"))
                        {
                            tb.Selected = true;
                            this.lvnotlikefile.Items.Clear();
                            b = true;
                        }
                    }
                    if (!b)
                    {
                        // Eight columns only: rows in this list have no matching document, so the
                        // ninth path column is left out.
                        this.lvnotlikefile = new DoubleBufferListView();
                        System.Windows.Forms.ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();
                        columnHeader.Width = 150;
                        columnHeader.Text = "名称";
                        System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
                        columnHeader2.Width = 60;
                        columnHeader2.Text = "大小";
                        System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
                        columnHeader3.Width = 60;
                        columnHeader3.Text = "类型";
                        System.Windows.Forms.ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
                        columnHeader4.Width = 80;
                        columnHeader4.Text = "锁定状态";
                        System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
                        columnHeader5.Width = 80;
                        columnHeader5.Text = "修改日期";
                        System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
                        columnHeader6.Width = 80;
                        columnHeader6.Text = "访问日期";
                        System.Windows.Forms.ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
                        columnHeader7.Width = 80;
                        columnHeader7.Text = "创建日期";
                        System.Windows.Forms.ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
                        columnHeader8.Width = 300;
                        columnHeader8.Text = "文档路径";
                        lvnotlikefile.Columns.Add(columnHeader);
                        lvnotlikefile.Columns.Add(columnHeader2);
                        lvnotlikefile.Columns.Add(columnHeader3);
                        lvnotlikefile.Columns.Add(columnHeader4);
                        lvnotlikefile.Columns.Add(columnHeader5);
                        lvnotlikefile.Columns.Add(columnHeader6);
                        lvnotlikefile.Columns.Add(columnHeader7);
                        lvnotlikefile.Columns.Add(columnHeader8);
                        lvnotlikefile.View = System.Windows.Forms.View.Details;
                        lvnotlikefile.FullRowSelect = true;
                        this.lvnotlikefile.MultiSelect = true;
                        this.lvnotlikefile.CheckBoxes = true;
                        this.lvnotlikefile.GridLines = true;
                        this.lvnotlikefile.ContextMenuStrip = this.rmnuTranFile;
                        this.lvnotlikefile.Click += new EventHandler(previewnotlikefile);
                        lvnotlikefile.DoubleClick += new EventHandler(this.rmfilePreview_Click);
                        this.lvnotlikefile.ColumnClick += new ColumnClickEventHandler(lvw_ColumnClick);
                        // Same shared sorter as the "相似" list.
                        this.lvnotlikefile.ListViewItemSorter = this.lvwColumnSorter;
                        this.lvnotlikefile.SmallImageList = this.imageList1;

                        lvnotlikefile.MouseDown += new MouseEventHandler(FileMenuEnabled);
                        lvnotlikefile.ItemDrag += new ItemDragEventHandler(listViewNotLike_ItemDrag);
                        lvnotlikefile.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);

                        // 把listview赋给tabpage
                        Crownwood.DotNetMagic.Controls.TabPage tabPage = NewTabPage(Common.TabType.other, "不同", lvnotlikefile);
                        // The page is added to the leaf that is active now. Later calls search
                        // that leaf's pages for the "不同" title.
                        this.tbgImportFile.ActiveLeaf.TabPages.Add(tabPage);
                    }
                }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// 细分文档比较
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowLikeFile(object sender, MouseEventArgs e) {
            // An empty catch ignores failures. For example, if no row is selected,
            // SelectedItems[0] throws and the click does nothing.
            try
            {
                // Only the left button opens the dialog; other buttons are ignored.
                if (e.Button == MouseButtons.Left)
                {
                    ListView lv = sender as ListView;
                    // Rows of one comparison group share a background colour. The first selected
                    // row's colour defines the group, and its index is the starting point of both
                    // scans.
                    Color cr = lv.SelectedItems[0].BackColor;
                    int index = lv.SelectedItems[0].Index;
                    List<ListViewItem> listItemS = new List<ListViewItem>();
                    // If the scan finds no colour change down to row 0, the group starts at row 0.
                    int staindex = 0;
                    // Scans upward from the clicked row to the first row with a different colour.
                    // Example: rows 0–1 white, rows 2–4 grey, click on row 3; row 1 differs, so
                    // staindex becomes 2.
                    for (int i = index; i >= 0; i--)
                    {
                        if (cr != lv.Items[i].BackColor)
                        {
                            staindex = i + 1;
                            break;
                        }
                    }
                    // Collects rows downward from staindex until the colour changes or the list
                    // ends. In the example, rows 2, 3 and 4 are gathered; if row 5 is white, the
                    // scan stops there.
                    for (int i = staindex; i < lv.Items.Count; i++)
                    {
                        if (cr != lv.Items[i].BackColor)
                        {
                            break;
                        }
                        listItemS.Add(lv.Items[i]);
                    }

                    // The dialog receives this form, the gathered rows, the "相同" list and
                    // lvImportfile. ShowDialog blocks until the user closes it.
                    frm_FileIn frm = new frm_FileIn();
                    frm.frmMain = this;
                    frm.ListItems = listItemS;
                    frm.ListView2 = this.lvalikefile;
                    frm.ListView3 = this.lvImportfile;
                    frm.ShowInTaskbar = false;
                    frm.Text = "相同文档处理";
                    frm.ShowDialog();
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles a close request from the tab group. Setting e.Cancel keeps the page open.
        /// </summary>
        private void tabGroups_PageCloseRequest_1(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TGCloseRequestEventArgs e)
        {
            // The title comes from the group's currently active page, not from the event
            // arguments.
            String pageName = tg.ActiveTabPage.Title; 

                // Only the listed titles cancel the close. Any other title falls through, and the
                // page closes normally.
                switch (pageName)
                {
                    //快速导航Tab
                    case "全部":
                    case "临时文档":
                    case "锁定文档":
                    case "近期访问":
                    case "回收站":
                        e.Cancel = true;//Cancel为true可以禁止快速导航Tab关闭
                        break;

                }
        }

        /// <summary>
        /// Standard dispose pattern: the designer component container is released only on an
        /// explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the form created no designer components, so it is checked
            // first.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form is disposed in every case, whether disposing is true or false.
            base.Dispose(disposing);
        }
        #endregion
    }
}
