/*
 * Builds and runs the main form's tabbed work area and two folder-copy commands. TabInit creates
 * one list view per built-in tab. All the lists share one sorter, one icon list and the same kinds
 * of handlers, and each list is added through CreateNewTab. CreateNewTab skips titles that are
 * already open, comparing against the shortened form from setTitle, and either appends a page or
 * overwrites the first page through ChangeFixedTab. tabGroups_PageCloseRequest refuses to close
 * the six built-in tabs and clears form state when the import or text-edit tab closes. dataBackup
 * and FolderExport each copy folders into a new time-stamped subfolder of a directory the user
 * picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Log;
using SOLRIFEN.MailProject;
using SOLRIFEN.Plan;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace SOLRIFEN.MainLogin
{
	public partial class frm_Main : Form
	{
		/// <summary>
		/// Needs tabGroups to have an active leaf, because CreateNewTab returns without adding
		/// anything when ActiveLeaf is null. It also needs rmnuFile, rmnuplan and imageList1 to
		/// exist already. The order of the CreateNewTab calls sets the tab order, and the six
		/// titles used here are the same ones that tabGroups_PageCloseRequest refuses to close.
		/// </summary>
		private void TabInit()
		{
			// This single sorter instance is the ListViewItemSorter for every list built below, so
			// its sort state is shared across all those tabs.
			lvwColumnSorter = new ListViewColumnSorter();
			lvallfile = new DoubleBufferListView();
			((Control)(object)lvallfile).Name = "lvallfile";
			// The eight columns are name, size, type, lock state, modified, accessed, created and
			// path. The temp, lock, recent and recycle lists repeat this layout with the same
			// widths.
			ColumnHeader val = new ColumnHeader();
			val.Width = 150;
			val.Text = "名称";
			ColumnHeader val2 = new ColumnHeader();
			val2.Width = 60;
			val2.Text = "大小";
			ColumnHeader val3 = new ColumnHeader();
			val3.Width = 60;
			val3.Text = "类型";
			ColumnHeader val4 = new ColumnHeader();
			val4.Width = 80;
			val4.Text = "锁定状态";
			ColumnHeader val5 = new ColumnHeader();
			val5.Width = 80;
			val5.Text = "修改日期";
			ColumnHeader val6 = new ColumnHeader();
			val6.Width = 80;
			val6.Text = "访问日期";
			ColumnHeader val7 = new ColumnHeader();
			val7.Width = 80;
			val7.Text = "创建日期";
			ColumnHeader val8 = new ColumnHeader();
			val8.Width = 300;
			val8.Text = "文件路径";
			((ListView)lvallfile).Columns.Add(val);
			((ListView)lvallfile).Columns.Add(val2);
			((ListView)lvallfile).Columns.Add(val3);
			((ListView)lvallfile).Columns.Add(val4);
			((ListView)lvallfile).Columns.Add(val5);
			((ListView)lvallfile).Columns.Add(val6);
			((ListView)lvallfile).Columns.Add(val7);
			((ListView)lvallfile).Columns.Add(val8);
			((ListView)lvallfile).View = View.Details;
			((ListView)lvallfile).FullRowSelect = true;
			((ListView)lvallfile).MultiSelect = true;
			((Control)lvallfile).ContextMenuStrip = rmnuFile;
			((ListView)lvallfile).GridLines = true;
			((Control)(object)lvallfile).Click += previewallfile;
			((Control)(object)lvallfile).DoubleClick += rmfilePreview_Click;
			((ListView)lvallfile).ColumnClick += lvw_ColumnClick;
			((ListView)lvallfile).ItemMouseHover += lvw_ItemMouseHover;
			((ListView)lvallfile).ListViewItemSorter = lvwColumnSorter;
			((ListView)lvallfile).SmallImageList = imageList1;
			((Control)lvallfile).AllowDrop = true;
			((Control)(object)lvallfile).MouseDown += FileMenuEnabled;
			// Passing fixedTab as false appends a new page, and NewTabPage marks that page
			// Selected.
			CreateNewTab(Common.TabType.allfile, false, "全部", (Control)(object)lvallfile);
			// These three lists get no tab in this method, but they must be non-null before their
			// drag-and-drop handlers are attached near the end.
			lvlikefile = new DoubleBufferListView();
			lvalikefile = new DoubleBufferListView();
			lvnotlikefile = new DoubleBufferListView();
			lvtempfile = new ListView();
			ColumnHeader val9 = new ColumnHeader();
			val9.Width = 150;
			val9.Text = "名称";
			ColumnHeader val10 = new ColumnHeader();
			val10.Width = 60;
			val10.Text = "大小";
			ColumnHeader val11 = new ColumnHeader();
			val11.Width = 60;
			val11.Text = "类型";
			ColumnHeader val12 = new ColumnHeader();
			val12.Width = 80;
			val12.Text = "锁定状态";
			ColumnHeader val13 = new ColumnHeader();
			val13.Width = 80;
			val13.Text = "修改日期";
			ColumnHeader val14 = new ColumnHeader();
			val14.Width = 80;
			val14.Text = "访问日期";
			ColumnHeader val15 = new ColumnHeader();
			val15.Width = 80;
			val15.Text = "创建日期";
			ColumnHeader val16 = new ColumnHeader();
			val16.Width = 300;
			val16.Text = "文件路径";
			lvtempfile.Columns.Add(val9);
			lvtempfile.Columns.Add(val10);
			lvtempfile.Columns.Add(val11);
			lvtempfile.Columns.Add(val12);
			lvtempfile.Columns.Add(val13);
			lvtempfile.Columns.Add(val14);
			lvtempfile.Columns.Add(val15);
			lvtempfile.Columns.Add(val16);
			lvtempfile.View = View.Details;
			lvtempfile.FullRowSelect = true;
			lvtempfile.GridLines = true;
			((Control)lvtempfile).ContextMenuStrip = rmnuFile;
			((Control)(object)lvtempfile).Click += previewtempfile;
			((Control)(object)lvtempfile).DoubleClick += rmfilePreview_Click;
			lvtempfile.ColumnClick += lvw_ColumnClick;
			lvtempfile.ListViewItemSorter = lvwColumnSorter;
			lvtempfile.SmallImageList = imageList1;
			((Control)lvtempfile).MouseDown += FileMenuEnabled;
			CreateNewTab(Common.TabType.tempfile, false, "临时文件", (Control)(object)lvtempfile);
			lvlockfile = new ListView();
			ColumnHeader val17 = new ColumnHeader();
			val17.Width = 150;
			val17.Text = "名称";
			ColumnHeader val18 = new ColumnHeader();
			val18.Width = 60;
			val18.Text = "大小";
			ColumnHeader val19 = new ColumnHeader();
			val19.Width = 60;
			val19.Text = "类型";
			ColumnHeader val20 = new ColumnHeader();
			val20.Width = 80;
			val20.Text = "锁定状态";
			ColumnHeader val21 = new ColumnHeader();
			val21.Width = 80;
			val21.Text = "修改日期";
			ColumnHeader val22 = new ColumnHeader();
			val22.Width = 80;
			val22.Text = "访问日期";
			ColumnHeader val23 = new ColumnHeader();
			val23.Width = 80;
			val23.Text = "创建日期";
			ColumnHeader val24 = new ColumnHeader();
			val24.Width = 300;
			val24.Text = "文件路径";
			lvlockfile.Columns.Add(val17);
			lvlockfile.Columns.Add(val18);
			lvlockfile.Columns.Add(val19);
			lvlockfile.Columns.Add(val20);
			lvlockfile.Columns.Add(val21);
			lvlockfile.Columns.Add(val22);
			lvlockfile.Columns.Add(val23);
			lvlockfile.Columns.Add(val24);
			lvlockfile.View = View.Details;
			lvlockfile.FullRowSelect = true;
			lvlockfile.GridLines = true;
			((Control)lvlockfile).ContextMenuStrip = rmnuFile;
			// Only the lock list and lvallfile get the item-hover tooltip handler.
			lvlockfile.ItemMouseHover += lvw_ItemMouseHover;
			((Control)(object)lvlockfile).Click += previewlockfile;
			((Control)(object)lvlockfile).DoubleClick += rmfilePreview_Click;
			lvlockfile.ColumnClick += lvw_ColumnClick;
			lvlockfile.ListViewItemSorter = lvwColumnSorter;
			lvlockfile.SmallImageList = imageList1;
			((Control)lvlockfile).MouseDown += FileMenuEnabled;
			CreateNewTab(Common.TabType.lockfile, false, "锁定文件", (Control)(object)lvlockfile);
			// The plan list uses a different column set and the rmnuplan menu, and it has no click
			// or double-click preview handlers.
			lvplanfile = new ListView();
			ColumnHeader val25 = new ColumnHeader();
			val25.Width = 80;
			val25.Text = "计划标题";
			ColumnHeader val26 = new ColumnHeader();
			val26.Width = 80;
			val26.Text = "计划内容";
			ColumnHeader val27 = new ColumnHeader();
			val27.Width = 80;
			val27.Text = "创建时间";
			ColumnHeader val28 = new ColumnHeader();
			val28.Width = 80;
			val28.Text = "任务期限";
			ColumnHeader val29 = new ColumnHeader();
			val29.Width = 80;
			val29.Text = "重要性";
			ColumnHeader val30 = new ColumnHeader();
			val30.Width = 80;
			val30.Text = "紧急程度";
			ColumnHeader val31 = new ColumnHeader();
			val31.Width = 80;
			val31.Text = "执行频率";
			ColumnHeader val32 = new ColumnHeader();
			val32.Width = 300;
			val32.Text = "执行状态";
			lvplanfile.Columns.Add(val25);
			lvplanfile.Columns.Add(val26);
			lvplanfile.Columns.Add(val27);
			lvplanfile.Columns.Add(val28);
			lvplanfile.Columns.Add(val29);
			lvplanfile.Columns.Add(val30);
			lvplanfile.Columns.Add(val31);
			lvplanfile.Columns.Add(val32);
			lvplanfile.View = View.Details;
			lvplanfile.FullRowSelect = true;
			lvplanfile.GridLines = true;
			// The plan list's right-click menu is rmnuplan, not the rmnuFile menu the file lists
			// use.
			lvplanfile.ContextMenuStrip = rmnuplan;
			lvplanfile.ColumnClick += lvw_ColumnClick;
			lvplanfile.ListViewItemSorter = lvwColumnSorter;
			lvplanfile.SmallImageList = imageList1;
			lvplanfile.MouseDown += FileMenuEnabled;
			CreateNewTab(Common.TabType.plan, false, "计划任务", lvplanfile);
			lvnearfile = new ListView();
			ColumnHeader val33 = new ColumnHeader();
			val33.Width = 150;
			val33.Text = "名称";
			ColumnHeader val34 = new ColumnHeader();
			val34.Width = 60;
			val34.Text = "大小";
			ColumnHeader val35 = new ColumnHeader();
			val35.Width = 60;
			val35.Text = "类型";
			ColumnHeader val36 = new ColumnHeader();
			val36.Width = 80;
			val36.Text = "锁定状态";
			ColumnHeader val37 = new ColumnHeader();
			val37.Width = 80;
			val37.Text = "修改日期";
			ColumnHeader val38 = new ColumnHeader();
			val38.Width = 80;
			val38.Text = "访问日期";
			ColumnHeader val39 = new ColumnHeader();
			val39.Width = 80;
			val39.Text = "创建日期";
			ColumnHeader val40 = new ColumnHeader();
			val40.Width = 300;
			val40.Text = "文件路径";
			lvnearfile.Columns.Add(val33);
			lvnearfile.Columns.Add(val34);
			lvnearfile.Columns.Add(val35);
			lvnearfile.Columns.Add(val36);
			lvnearfile.Columns.Add(val37);
			lvnearfile.Columns.Add(val38);
			lvnearfile.Columns.Add(val39);
			lvnearfile.Columns.Add(val40);
			lvnearfile.View = View.Details;
			lvnearfile.FullRowSelect = true;
			lvnearfile.GridLines = true;
			((Control)lvnearfile).ContextMenuStrip = rmnuFile;
			((Control)(object)lvnearfile).Click += previewnearfile;
			((Control)(object)lvnearfile).DoubleClick += rmfilePreview_Click;
			lvnearfile.ColumnClick += lvw_ColumnClick;
			lvnearfile.ListViewItemSorter = lvwColumnSorter;
			lvnearfile.SmallImageList = imageList1;
			lvnearfile.MouseDown += FileMenuEnabled;
			CreateNewTab(Common.TabType.near, false, "近期访问", (Control)(object)lvnearfile);
			lvrecoverfile = new ListView();
			ColumnHeader val41 = new ColumnHeader();
			val41.Width = 150;
			val41.Text = "名称";
			ColumnHeader val42 = new ColumnHeader();
			val42.Width = 60;
			val42.Text = "大小";
			ColumnHeader val43 = new ColumnHeader();
			val43.Width = 60;
			val43.Text = "类型";
			ColumnHeader val44 = new ColumnHeader();
			val44.Width = 80;
			val44.Text = "锁定状态";
			ColumnHeader val45 = new ColumnHeader();
			val45.Width = 80;
			val45.Text = "修改日期";
			ColumnHeader val46 = new ColumnHeader();
			val46.Width = 80;
			val46.Text = "访问日期";
			ColumnHeader val47 = new ColumnHeader();
			val47.Width = 80;
			val47.Text = "创建日期";
			ColumnHeader val48 = new ColumnHeader();
			val48.Width = 300;
			val48.Text = "文件路径";
			lvrecoverfile.Columns.Add(val41);
			lvrecoverfile.Columns.Add(val42);
			lvrecoverfile.Columns.Add(val43);
			lvrecoverfile.Columns.Add(val44);
			lvrecoverfile.Columns.Add(val45);
			lvrecoverfile.Columns.Add(val46);
			lvrecoverfile.Columns.Add(val47);
			lvrecoverfile.Columns.Add(val48);
			lvrecoverfile.View = View.Details;
			lvrecoverfile.FullRowSelect = true;
			// The recycle list is the only one with check boxes and per-item tooltips enabled.
			lvrecoverfile.CheckBoxes = true;
			lvrecoverfile.GridLines = true;
			lvrecoverfile.ShowItemToolTips = true;
			((Control)lvrecoverfile).ContextMenuStrip = rmnuFile;
			((Control)(object)lvrecoverfile).Click += previewrecoverfile;
			((Control)(object)lvrecoverfile).DoubleClick += rmfilePreview_Click;
			lvrecoverfile.ColumnClick += lvw_ColumnClick;
			lvrecoverfile.ListViewItemSorter = lvwColumnSorter;
			lvrecoverfile.SmallImageList = imageList1;
			((Control)lvrecoverfile).MouseDown += FileMenuEnabled;
			CreateNewTab(Common.TabType.recover, false, "回收站", (Control)(object)lvrecoverfile);
			((Control)tabGroups.ActiveLeaf.TabPages[0]).Select();
			FolderDragDropInit(tcFolder);
			((Control)lvtempfile).AllowDrop = true;
			((Control)lvtempfile).DragEnter += File1_DragEnter;
			((Control)lvtempfile).DragDrop += File1_DragDrop;
			((Control)lvallfile).AllowDrop = true;
			((Control)(object)lvallfile).DragEnter += File2_DragEnter;
			((Control)(object)lvallfile).DragDrop += File2_DragDrop;
			((ListView)lvallfile).ItemDrag += listViewAll_ItemDrag;
			((Control)lvalikefile).AllowDrop = true;
			((Control)(object)lvalikefile).DragEnter += File3_DragEnter;
			((Control)(object)lvalikefile).DragDrop += File3_DragDrop;
			((Control)lvlikefile).AllowDrop = true;
			((Control)(object)lvlikefile).DragEnter += File4_DragEnter;
			((Control)(object)lvlikefile).DragDrop += File4_DragDrop;
			// Each list gets its own numbered DragEnter/DragDrop pair, and the all-files and lock
			// lists also start drags through ItemDrag.
			lvlockfile.AllowDrop = true;
			lvlockfile.DragEnter += File5_DragEnter;
			lvlockfile.DragDrop += File5_DragDrop;
			lvlockfile.ItemDrag += listViewLock_ItemDrag;
			lvnearfile.AllowDrop = true;
			lvnearfile.DragEnter += File6_DragEnter;
			lvnearfile.DragDrop += File6_DragDrop;
			// Each page is created with Selected set, so the last one added (回收站) would end up
			// selected. This loop reselects the 全部 page. "全部" is under six characters, so it
			// matches without any truncation.
			foreach (TabPage tabPage in tabGroups.ActiveLeaf.TabPages)
			{
				if (tabPage.Title == "全部")
				{
					tabPage.Selected = true;
					break;
				}
			}
		}

		private void lvallfile_MouseHover(object sender, EventArgs e)
		{
			ListView obj = (ListView)((sender is ListView) ? sender : null);
			_ = ((Control)obj).Name;
		}

		/// <summary>
		/// If the hovered item has an empty ToolTipText, a drag hint is chosen from the list's
		/// Name. Any other list name sets no tooltip. Otherwise the item's own text becomes the
		/// tooltip of the whole list control through toolTip2.
		/// </summary>
		private void lvw_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			ListView control = (ListView)((sender is ListView) ? sender : null);
			ListViewItem item = e.Item;
			if (((ListViewItem)item).ToolTipText == "")
			{
				switch (((Control)control).Name)
				{
				case "lvallfile":
					toolTip2.SetToolTip((Control)(object)control, "可以将文件直接拖入到全部文件列表中");
					break;
				case "lvlockfile":
					toolTip2.SetToolTip((Control)(object)control, "可以将文件直接拖入到锁定文件列表中");
					break;
				}
			}
			else
			{
				toolTip2.SetToolTip((Control)(object)control, ((ListViewItem)item).ToolTipText);
			}
		}

		/// <summary>
		/// Runs on mouse down, before the context menu opens, so the menu items are enabled
		/// according to the active tab's title.
		/// </summary>
		private void FileMenuEnabled(object sender, MouseEventArgs e)
		{
			setMenuEnabled(tabGroups.ActiveTabPage.Title);
		}

		/// <summary>
		/// Caches one icon per fileType key in imageList1. Example: the first existing ".doc" file
		/// extracts its icon, adds it at index Count-1 and names it "doc", and later ".doc" items
		/// only set ImageKey. If the type is not cached and the file is missing, the item's
		/// ImageKey is left unchanged.
		/// </summary>
		public void listViewIcon(ListViewItem lv, string filePath, string fileType)
		{
			if (!imageList1.Images.ContainsKey(fileType))
			{
				if (File.Exists(filePath))
				{
					Icon icon = Icon.ExtractAssociatedIcon(filePath);
					Image image = ((Icon)icon).ToBitmap();
					imageList1.Images.Add(image);
					imageList1.Images.SetKeyName(imageList1.Images.Count - 1, fileType);
					lv.ImageKey = fileType;
				}
			}
			else
			{
				lv.ImageKey = fileType;
			}
		}

		/// <summary>
		/// Increments _image and wraps it modulo 7. Starting from 0, the returned indexes run 1, 2,
		/// 3, 4, 5, 6, 0, 1, so consecutive tabs cycle through seven icon slots.
		/// </summary>
		private int NextImage()
		{
			return _image = ++_image % 7;
		}

		/// <summary>
		/// Walks every leaf from FirstLeaf through NextLeaf. When the style equals the value cast
		/// from 2, each leaf's tab control shows the drop-select button instead of scroll arrows;
		/// for any other style it shows arrows.
		/// </summary>
		private void ChangeStyle(VisualStyle style)
		{
			VisualStyle dropSelectStyle = (VisualStyle)2;
			tabGroups.Style = style;
			for (TabGroupLeaf tabGroupLeaf = tabGroups.FirstLeaf(); tabGroupLeaf != null; tabGroupLeaf = tabGroups.NextLeaf(tabGroupLeaf))
			{
				tabGroupLeaf.TabControl.ShowArrows = style != dropSelectStyle;
				tabGroupLeaf.TabControl.ShowDropSelect = style == dropSelectStyle;
			}
		}

		/// <summary>
		/// The page gets its icon index from NextImage, and Selected is set before the caller adds
		/// it to a collection.
		/// </summary>
		private TabPage NewTabPage(Common.TabType tabtype, string title, Control ctl)
		{
			return new TabPage(title, ctl, NextImage())
			{
				Selected = true
			};
		}

		/// <summary>
		/// Adds an untitled rich-text page to the target leaf, with text naming the dragged node.
		/// This assumes dp.Tag is a string or null, because the cast throws for other types.
		/// </summary>
		private void OnExternalDrop(TabbedGroups tg, TabGroupLeaf tgl, TabControl tc, TabbedGroups.DragProvider dp)
		{
			TabPage tabPage = NewTabPage(Common.TabType.allfile, (string)null, new RichTextBox());
			(tabPage.Control as RichTextBox).Text = "Dragged from node '" + (string)dp.Tag + "'";
			tabPage.Selected = true;
			TabPageCollection tabPages = tgl.TabPages;
			tabPages.Add(tabPage);
		}

		/// <summary>
		/// Insets the hosted control by 3 pixels on every side of each new tab control.
		/// </summary>
		private void OnTabControlCreated(TabbedGroups tg, TabControl tc)
		{
			tc.ControlTopOffset = 3;
			tc.ControlBottomOffset = 3;
			tc.ControlLeftOffset = 3;
			tc.ControlRightOffset = 3;
		}

		/// <summary>
		/// Looks for an existing page whose title equals setTitle(title), and if one is found just
		/// selects it. Example: the title "ABCDEFGH" matches a page titled "ABCDEF...". With
		/// fixedTab set, the first page is overwritten in place, or the new page is added when the
		/// leaf is empty.
		/// </summary>
		private void CreateNewTab(Common.TabType tabtype, bool fixedTab, string title, Control ctl)
		{
			if (tabGroups.ActiveLeaf == null)
			{
				return;
			}
			foreach (TabPage tabPage2 in tabGroups.ActiveLeaf.TabPages)
			{
				if (tabPage2.Title == setTitle(title))
				{
					tabPage2.Selected = true;
					return;
				}
			}
			TabPage tabPage = NewTabPage(tabtype, title, ctl);
			if (!fixedTab)
			{
				TabPageCollection tabPages = tabGroups.ActiveLeaf.TabPages;
				tabPages.Add(tabPage);
			}
			else if (tabGroups.ActiveLeaf.TabPages.Count > 0)
			{
				ChangeFixedTab(tabGroups.ActiveLeaf.TabPages[0], tabPage);
			}
			else
			{
				TabPageCollection tabPages2 = tabGroups.ActiveLeaf.TabPages;
				tabPages2.Add(tabPage);
			}
		}

		/// <summary>
		/// Setting e.Cancel keeps a page open. The built-in tabs are matched by their exact titles,
		/// so renaming any of them in TabInit means changing this list too.
		/// </summary>
		private void tabGroups_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
		{
			string title = e.TabPage.Title;
			if (title == "全部" || title == "临时文件" || title == "锁定文件" || title == "计划任务" || title == "近期访问" || title == "回收站")
			{
				e.Cancel = true;
			}
			else if (e.TabPage.Title == "导入文件")
			{
				// Closing the import tab clears these references, and the close goes ahead because
				// Cancel stays false.
				lvImportfile = null;
				lvalikefile = null;
				lvlikefile = null;
				lvnotlikefile = null;
				tbgImportFile = null;
				oneseftsp = null;
			}
			else
			{
				// Any other tab closes with no extra work. A text-edit tab gets the save handling
				// only while IsNewFile is true.
				if (e.TabPage.Title != "文本编辑")
				{
					return;
				}
				if (!IsNewFile)
				{
					return;
				}
				if (frmfilenew.IsChange)
				{
					// Cancel keeps the tab open, Yes saves before closing, and No discards the
					// changes.
					DialogResult dialogResult = MessageBox.Show("文件已经变更，是否保存?", "提示", MessageBoxButtons.YesNoCancel);
					if (dialogResult == DialogResult.Cancel)
					{
						e.Cancel = true;
						return;
					}
					if (dialogResult == DialogResult.Yes)
					{
						savefile();
					}
				}
				frmfilenew = null;
				IsNewFile = false;
				IsEditfile = false;
				editfileID = 0;
				// The page is removed from the active leaf here, and the page removed is the
				// active page, not e.TabPage. The file menu items are disabled afterwards.
				tabGroups.ActiveLeaf.TabPages.Remove(tabGroups.ActiveTabPage);
				mnufileClose.Enabled = false;
				mnufileSave.Enabled = false;
				mnufileundo.Enabled = false;
				mnufileredo.Enabled = false;
			}
		}

		/// <summary>
		/// Titles longer than six characters are cut to six and followed by "...". For example, an
		/// eight-character title becomes its first six characters plus "...". A null title throws
		/// on Length.
		/// </summary>
		private string setTitle(string title)
		{
			string result = title;
			if (title.Length > 6)
			{
				result = title.Substring(0, 6) + "...";
			}
			return result;
		}

		/// <summary>
		/// Copies the new page's title, icon, tooltip and control onto the existing page, so the
		/// page keeps its position in the leaf.
		/// </summary>
		private void ChangeFixedTab(TabPage oldtp, TabPage newtp)
		{
			oldtp.Title = newtp.Title;
			oldtp.Icon = newtp.Icon;
			oldtp.ToolTip = newtp.ToolTip;
			oldtp.Control = newtp.Control;
			oldtp.Selected = true;
		}

		/// <summary>
		/// The backup folder name is "Bak" followed by year, month, day, minute, second and
		/// millisecond, with no separators, no zero padding and no hour. Example: month 3, day 7,
		/// minute 5, second 9 and millisecond 42 give "...3759" then "42". Each part reads
		/// DateTime.Now separately.
		/// </summary>
		public void dataBackup()
		{
			FolderBrowserDialog val = new FolderBrowserDialog();
			if (((CommonDialog)val).ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Guards against an empty selected path even after the dialog returns OK.
			if (val.SelectedPath.ToString() == "")
			{
				MessageBox.Show("请选择目标目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string text = val.SelectedPath;
			DirectoryInfo directoryInfo = new DirectoryInfo(text);
			if (!directoryInfo.Exists)
			{
				MessageBox.Show("目录不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				string[] obj = new string[7] { "Bak", null, null, null, null, null, null };
				DateTime now = DateTime.Now;
				obj[1] = now.Year.ToString();
				now = DateTime.Now;
				obj[2] = now.Month.ToString();
				now = DateTime.Now;
				obj[3] = now.Day.ToString();
				now = DateTime.Now;
				obj[4] = now.Minute.ToString();
				now = DateTime.Now;
				obj[5] = now.Second.ToString();
				now = DateTime.Now;
				obj[6] = now.Millisecond.ToString();
				string path = string.Concat(obj);
				text = Path.Combine(text, path);
				Directory.CreateDirectory(text);
				// Copies the whole data directory into the new folder, with the last argument set
				// to true.
				DirectoryCopy(GlobalParams.DataPath, text, true);
				// If a desktop.ini file was copied, the code waits one second, deletes the file,
				// and then marks the backup folder with the System attribute.
				FileInfo fileInfo = new FileInfo(text + "\\desktop.ini");
				if (fileInfo.Exists)
				{
					Thread.Sleep(1000);
					File.Delete(text + "\\desktop.ini");
					File.SetAttributes(text, FileAttributes.System);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The dialog's result is ignored. If the user cancels, SelectedPath stays at its default
		/// empty string and the empty-path check below stops the export.
		/// </summary>
		public void FolderExport(TreeControl tcFolder, ConnInfo cnnInfo)
		{
			FolderBrowserDialog val = new FolderBrowserDialog();
			((CommonDialog)val).ShowDialog();
			if (val.SelectedPath.ToString() == "")
			{
				MessageBox.Show("请选择目标目录", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string text = val.SelectedPath;
			DirectoryInfo directoryInfo = new DirectoryInfo(text);
			if (!directoryInfo.Exists)
			{
				MessageBox.Show("目录不存在", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				string[] obj = new string[7] { "Export", null, null, null, null, null, null };
				DateTime now = DateTime.Now;
				obj[1] = now.Year.ToString();
				now = DateTime.Now;
				obj[2] = now.Month.ToString();
				now = DateTime.Now;
				obj[3] = now.Day.ToString();
				now = DateTime.Now;
				obj[4] = now.Minute.ToString();
				now = DateTime.Now;
				obj[5] = now.Second.ToString();
				now = DateTime.Now;
				obj[6] = now.Millisecond.ToString();
				string path = string.Concat(obj);
				text = Path.Combine(text, path);
				Directory.CreateDirectory(text);
				// Each selected tree node becomes a subfolder named after its Text. The source
				// path comes from GetFolderPath using the node's Tag converted to Int16, and a Tag
				// that cannot convert throws into the catch below.
				for (int i = 0; i < ((CollectionBase)tcFolder.SelectedNodes).Count; i++)
				{
					string path2 = Path.Combine(text, tcFolder.SelectedNodes[i].Text);
					string folderPath = SOLRIFENFunction.GetFolderPath(cnnInfo, Convert.ToInt16(tcFolder.SelectedNodes[i].Tag), "");
					// A missing source folder is created first, so the copy produces an empty
					// folder instead of failing.
					if (!Directory.Exists(folderPath))
					{
						Directory.CreateDirectory(folderPath);
					}
					DirectoryCopy(folderPath, path2, true);
					FileInfo fileInfo = new FileInfo(path2 + "\\desktop.ini");
					if (fileInfo.Exists)
					{
						Thread.Sleep(1000);
						File.Delete(path2 + "\\desktop.ini");
						File.SetAttributes(path2, FileAttributes.System);
					}
				}
				// Explorer gets the export path in quotes so that paths containing spaces open
				// correctly.
				if (MessageBox.Show("导出成功,是否打开导出的文件夹", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					string fileName = text;
					Process.Start("explorer.exe", "\"" + fileName + "\"");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
	}
}
