// Stand-in for the tab area of the Crownwood.DotNetMagic library, which cannot be had: one group
// of pages shown by a Windows Forms TabControl, with the members the program calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Common
{
	public enum VisualStyle { IDE2005, Plain }
}

namespace Crownwood.DotNetMagic.Controls
{
	public class TGCloseRequestEventArgs : EventArgs
	{
		public TGCloseRequestEventArgs(TabPage page) { TabPage = page; }
		public TabPage TabPage { get; private set; }
		public bool Cancel { get; set; }
	}

	/// <summary>A page: a title, a tooltip, an icon and the control it shows.</summary>
	public class TabPage : Panel
	{
		internal readonly System.Windows.Forms.TabPage Host = new System.Windows.Forms.TabPage();
		Control control;
		bool selected;

		public TabPage()
		{
			Dock = DockStyle.Fill;
			Host.Controls.Add(this);
		}

		public TabPage(string title, Control control, int imageIndex) : this()
		{
			Title = title;
			Control = control;
			Host.ImageIndex = imageIndex;
		}

		public string Title { get { return Host.Text; } set { Host.Text = value; } }
		public string ToolTip { get { return Host.ToolTipText; } set { Host.ToolTipText = value; } }
		public Icon Icon { get; set; }

		public Control Control
		{
			get { return control; }
			set
			{
				Controls.Clear();
				control = value;
				if (value != null)
				{
					// The page shows the control it is given, a form that is no top-level window too.
					value.Dock = DockStyle.Fill;
					Controls.Add(value);
					value.Visible = true;
				}
			}
		}

		/// <summary>Whether the page is the one shown; a page marked before it is added is shown when added.</summary>
		public bool Selected
		{
			get { System.Windows.Forms.TabControl tc = Host.Parent as System.Windows.Forms.TabControl; return tc == null ? selected : tc.SelectedTab == Host; }
			set
			{
				selected = value;
				System.Windows.Forms.TabControl tc = Host.Parent as System.Windows.Forms.TabControl;
				if (value && tc != null)
					tc.SelectedTab = Host;
			}
		}
	}

	/// <summary>The pages of a leaf, kept in step with its tab control.</summary>
	public class TabPageCollection : CollectionBase
	{
		readonly TabControl tabs;

		internal TabPageCollection(TabControl tabs) { this.tabs = tabs; }

		public TabPage this[int index] { get { return (TabPage)List[index]; } }

		/// <summary>The first page with this title, or null.</summary>
		public TabPage this[string title]
		{
			get
			{
				foreach (TabPage p in List)
					if (p.Title == title)
						return p;
				return null;
			}
		}

		public void Add(TabPage page) { List.Add(page); }
		public void Remove(TabPage page) { List.Remove(page); }

		protected override void OnInsertComplete(int index, object value)
		{
			TabPage page = (TabPage)value;
			bool show = page.Selected;
			tabs.TabPages.Insert(index, page.Host);
			if (show || tabs.TabPages.Count == 1)
				tabs.SelectedTab = page.Host;
		}

		/// <summary>
		/// The page before a shown page is shown first: Mono's tab strip, left to change the shown
		/// page itself while the page goes, paints with the old count.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			System.Windows.Forms.TabPage host = ((TabPage)value).Host;
			if (tabs.SelectedTab == host && tabs.TabPages.Count > 1)
				tabs.SelectedIndex = index > 0 ? index - 1 : 1;
			tabs.TabPages.Remove(host);
		}

		protected override void OnClearComplete()
		{
			tabs.TabPages.Clear();
		}
	}

	/// <summary>The tab strip of a leaf.</summary>
	public class TabControl : System.Windows.Forms.TabControl
	{
		// Settings that only change the look of the original control.
		public int ControlTopOffset { get; set; }
		public int ControlBottomOffset { get; set; }
		public int ControlLeftOffset { get; set; }
		public int ControlRightOffset { get; set; }
		public bool ShowArrows { get; set; }
		public bool ShowDropSelect { get; set; }
	}

	/// <summary>A group of pages in the tab area.</summary>
	public class TabGroupLeaf
	{
		internal TabGroupLeaf(TabControl tabs)
		{
			TabControl = tabs;
			TabPages = new TabPageCollection(tabs);
		}

		public TabControl TabControl { get; private set; }
		public TabPageCollection TabPages { get; private set; }
		public int Count { get { return TabPages.Count; } }
	}

	/// <summary>
	/// The tab area: one leaf of pages. A page's close is asked for through the tab strip's menu;
	/// PageCloseRequest may cancel it, otherwise the page goes.
	/// </summary>
	public class TabbedGroups : Panel, System.ComponentModel.ISupportInitialize
	{
		public delegate void PageChangeHandler(TabbedGroups tg, TabPage tp);
		public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);

		/// <summary>What an item dragged onto the tab area carries.</summary>
		public class DragProvider
		{
			public object Tag { get; set; }
		}

		readonly TabGroupLeaf leaf;
		readonly ToolStripMenuItem closeItem = new ToolStripMenuItem("Close");

		public TabbedGroups()
		{
			TabControl tabs = new TabControl { Dock = DockStyle.Fill, ShowToolTips = true };
			leaf = new TabGroupLeaf(tabs);
			Controls.Add(tabs);
			tabs.SelectedIndexChanged += delegate { if (PageChanged != null) PageChanged(this, ActiveTabPage); };
			tabs.ContextMenuStrip = new ContextMenuStrip();
			tabs.ContextMenuStrip.Items.Add(closeItem);
			closeItem.Click += delegate { RequestClose(ActiveTabPage); };
		}

		public event PageChangeHandler PageChanged;
		public event PageCloseRequestHandler PageCloseRequest;

		public TabGroupLeaf ActiveLeaf { get { return leaf; } }
		public TabGroupLeaf FirstLeaf() { return leaf; }
		public TabGroupLeaf NextLeaf(TabGroupLeaf current) { return null; }

		public TabPage ActiveTabPage
		{
			get
			{
				System.Windows.Forms.TabPage host = leaf.TabControl.SelectedTab;
				return host == null || host.Controls.Count == 0 ? null : host.Controls[0] as TabPage;
			}
		}

		/// <summary>Asks the handlers whether the page may close, and removes it unless one cancelled.</summary>
		public void RequestClose(TabPage page)
		{
			if (page == null)
				return;
			TGCloseRequestEventArgs e = new TGCloseRequestEventArgs(page);
			if (PageCloseRequest != null)
				PageCloseRequest(this, e);
			if (!e.Cancel)
				leaf.TabPages.Remove(page);
		}

		public void BeginInit() { }
		public void EndInit() { }

		public string CloseMenuText { get { return closeItem.Text; } set { closeItem.Text = value; } }

		// Settings that only change the look or the layout menus of the original control.
		public bool AtLeastOneLeaf { get; set; }
		public string MoveNextMenuText { get; set; }
		public string MovePreviousMenuText { get; set; }
		public string NewHorizontalMenuText { get; set; }
		public string NewVerticalMenuText { get; set; }
		public TabGroupLeaf ProminentLeaf { get; set; }
		public Color ResizeBarColor { get; set; }
		public bool SaveControls { get; set; }
		public VisualStyle Style { get; set; }
	}
}
