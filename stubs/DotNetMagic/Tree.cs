// Stand-in for the tree control of the Crownwood.DotNetMagic library, which cannot be had: a
// Windows Forms TreeView whose items are Node objects, with the members the program calls.
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	public enum TreeBorderStyle { FixedSingle, Theme }
	public enum CheckStates { }
	public enum TreeControlStyles { }

	public delegate void NodeDragDropEventHandler(TreeControl tc, Node n, DragEventArgs e);
	public delegate void StartDragEventHandler(TreeControl tc, StartDragEventArgs e);
	public delegate void LabelEditEventHandler(TreeControl tc, LabelEditEventArgs e);

	public class NodeEventArgs : EventArgs
	{
	}

	public class StartDragEventArgs : EventArgs
	{
		public StartDragEventArgs(Node node) { Node = node; }
		public Node Node { get; private set; }
	}

	public class LabelEditEventArgs : EventArgs
	{
		public LabelEditEventArgs(Node node, string label) { Node = node; Label = label; }
		public Node Node { get; private set; }
		/// <summary>The edited text; the node's own text when the edit left it unchanged.</summary>
		public string Label { get; private set; }
		public bool Cancel { get; set; }
	}

	/// <summary>The TreeView item that shows a Node.</summary>
	sealed class NodeView : TreeNode
	{
		public NodeView(Node owner) { Owner = owner; }
		public Node Owner { get; private set; }
	}

	/// <summary>An item of the tree: text, image, tooltip, tag and child nodes.</summary>
	public class Node
	{
		internal readonly NodeView View;
		Image image, selectedImage;

		public Node() : this("") { }

		public Node(string text)
		{
			View = new NodeView(this) { Text = text };
			Nodes = new NodeCollection(this, View.Nodes);
		}

		public NodeCollection Nodes { get; private set; }
		public Node Parent { get; internal set; }
		public object Tag { get; set; }
		public string Text { get { return View.Text; } set { View.Text = value; } }
		public string Tooltip { get { return View.ToolTipText; } set { View.ToolTipText = value; } }
		public Color BackColor { get { return View.BackColor; } set { View.BackColor = value; } }
		public Color ForeColor { get { return View.ForeColor; } set { View.ForeColor = value; } }
		public int ImageIndex { get { return View.ImageIndex; } set { View.ImageIndex = value; } }
		public Image Image { get { return image; } set { image = value; ApplyImages(); } }
		public Image SelectedImage { get { return selectedImage; } set { selectedImage = value; ApplyImages(); } }

		TreeControl Tree { get { return View.TreeView as TreeControl; } }

		/// <summary>The texts from the top node down to this one, joined with backslashes.</summary>
		public string FullPath { get { return Parent == null ? Text : Parent.FullPath + "\\" + Text; } }

		public int Index { get { return View.Index; } }

		/// <summary>Puts the node's images into the tree's image list once the node is in a tree.</summary>
		internal void ApplyImages()
		{
			TreeControl tree = Tree;
			if (tree == null)
				return;
			if (image != null)
				View.ImageKey = tree.ImageKey(image);
			if (selectedImage != null)
				View.SelectedImageKey = tree.ImageKey(selectedImage);
			foreach (Node child in Nodes)
				child.ApplyImages();
		}

		/// <summary>A copy of the node and its children, in no tree.</summary>
		public object Clone()
		{
			Node copy = new Node(Text) { Tag = Tag, Tooltip = Tooltip, image = image, selectedImage = selectedImage, BackColor = BackColor, ForeColor = ForeColor };
			foreach (Node child in Nodes)
				copy.Nodes.Add((Node)child.Clone());
			return copy;
		}

		/// <summary>Runs a change of the shown tree on the tree's own thread.</summary>
		void Ui(MethodInvoker change)
		{
			if (Tree != null)
				Tree.Ui(change);
			else
				change();
		}

		public void BeginEdit()
		{
			if (Tree != null && Tree.EndingEdit)
				Tree.BeginInvoke((MethodInvoker)View.BeginEdit);
			else
				Ui(View.BeginEdit);
		}
		public void Collapse() { Ui(View.Collapse); }
		public void Expand() { Ui(View.Expand); }
		public void ExpandAll() { Ui(View.ExpandAll); }

		public void Select()
		{
			if (Tree != null)
				Ui(delegate { Tree.SelectedNode = this; });
		}

		public void Deselect()
		{
			if (Tree != null)
				Ui(delegate { if (Tree.SelectedNode == this) Tree.SelectedNode = null; });
		}

		public void Remove()
		{
			if (Parent != null)
				Parent.Nodes.Remove(this);
			else if (Tree != null)
				Tree.Nodes.Remove(this);
		}
	}

	/// <summary>The child nodes of a node or the top nodes of a tree, kept in step with the TreeView.</summary>
	public class NodeCollection : CollectionBase
	{
		readonly Node owner;
		readonly TreeNodeCollection views;
		readonly TreeControl tree;

		internal NodeCollection(Node owner, TreeNodeCollection views, TreeControl tree = null)
		{
			this.owner = owner;
			this.views = views;
			this.tree = tree;
		}

		/// <summary>Runs a change of the shown tree on the tree's own thread (callers fill it from a worker too).</summary>
		void Ui(MethodInvoker change)
		{
			TreeControl shown = tree ?? owner.View.TreeView as TreeControl;
			if (shown != null)
				shown.Ui(change);
			else
				change();
		}

		public Node this[int index] { get { return (Node)List[index]; } }
		public void Add(Node node) { List.Add(node); }
		public void Insert(int index, Node node) { List.Insert(index, node); }
		public void Remove(Node node) { List.Remove(node); }

		/// <summary>A node that stands elsewhere leaves that place first.</summary>
		protected override void OnInsert(int index, object value)
		{
			Node node = (Node)value;
			if (node.View.TreeView != null || node.View.Parent != null)
				node.Remove();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Node node = (Node)value;
			node.Parent = owner;
			Ui(delegate
			{
				views.Insert(index, node.View);
				node.ApplyImages();
			});
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Node node = (Node)value;
			node.Parent = null;
			Ui(node.View.Remove);
		}

		protected override void OnClearComplete()
		{
			Ui(views.Clear);
		}
	}

	/// <summary>The selected nodes: the tree selects one node at a time.</summary>
	public class SelectedNodeCollection : CollectionBase
	{
		internal SelectedNodeCollection(Node selected)
		{
			if (selected != null)
				InnerList.Add(selected);
		}

		public Node this[int index] { get { return (Node)InnerList[index]; } }
	}

	/// <summary>A tree of Node objects with label editing and drag events.</summary>
	public class TreeControl : TreeView
	{
		readonly NodeCollection nodes;
		Node dragOver;

		public TreeControl()
		{
			nodes = new NodeCollection(null, base.Nodes, this);
			ShowNodeToolTips = true;
			HideSelection = false;
		}

		public new NodeCollection Nodes { get { return nodes; } }

		public new Node SelectedNode
		{
			get { NodeView v = base.SelectedNode as NodeView; return v == null ? null : v.Owner; }
			set { base.SelectedNode = value == null ? null : value.View; }
		}

		public SelectedNodeCollection SelectedNodes { get { return new SelectedNodeCollection(SelectedNode); } }

		public new ImageList ImageList
		{
			get { return base.ImageList; }
			set
			{
				Ui(delegate
				{
					base.ImageList = value;
					foreach (Node n in nodes)
						n.ApplyImages();
				});
			}
		}

		/// <summary>Runs a change on the thread that shows the tree.</summary>
		internal void Ui(MethodInvoker change)
		{
			if (IsHandleCreated && InvokeRequired)
				Invoke(change);
			else
				change();
		}

		/// <summary>The key under which an image is kept in the tree's image list.</summary>
		internal string ImageKey(Image image)
		{
			if (base.ImageList == null)
				base.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
			string key = "node-image-" + RuntimeHelpers.GetHashCode(image);
			if (!base.ImageList.Images.ContainsKey(key))
				base.ImageList.Images.Add(key, image);
			return key;
		}

		public new Node GetNodeAt(Point pt)
		{
			NodeView v = base.GetNodeAt(pt) as NodeView;
			return v == null ? null : v.Owner;
		}

		/// <summary>The node on the row at this height.</summary>
		public Node GetNodeAt(int y)
		{
			for (TreeNode v = TopNode; v != null; v = v.NextVisibleNode)
				if (y >= v.Bounds.Top && y < v.Bounds.Bottom)
					return ((NodeView)v).Owner;
			return null;
		}

		// Settings that only change the look of the original control.
		public new TreeBorderStyle BorderStyle { get; set; }
		public bool BoxShownAlways { get; set; }
		public CheckStates CheckStates { get; set; }
		public Color CheckTickHotColor { get; set; }
		public Node FocusNode { get; set; }
		public Color GroupBackColor { get; set; }
		public Color HotBackColor { get; set; }
		public Color HotForeColor { get; set; }
		public Color SelectedNoFocusBackColor { get; set; }
		public void SetTreeControlStyle(TreeControlStyles style) { }

		public new event LabelEditEventHandler AfterLabelEdit;
		public event StartDragEventHandler NodeDrag;
		public event NodeDragDropEventHandler NodeDragEnter;
		public event NodeDragDropEventHandler NodeDragDrop;
		public event NodeDragDropEventHandler GroupDragEnter;
		public event DragEventHandler ClientDragEnter;

		/// <summary>True while AfterLabelEdit runs: a label edit begun then opens once this one has ended.</summary>
		internal bool EndingEdit { get; private set; }

		/// <summary>Raises AfterLabelEdit with the new label; a handler's Cancel keeps the old text.</summary>
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			NodeView v = e.Node as NodeView;
			if (AfterLabelEdit != null && v != null)
			{
				LabelEditEventArgs args = new LabelEditEventArgs(v.Owner, e.Label ?? v.Text);
				EndingEdit = true;
				try { AfterLabelEdit(this, args); }
				finally { EndingEdit = false; }
				e.CancelEdit = args.Cancel;
			}
			base.OnAfterLabelEdit(e);
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			NodeView v = e.Item as NodeView;
			if (NodeDrag != null && v != null)
				NodeDrag(this, new StartDragEventArgs(v.Owner));
		}

		Node NodeUnder(DragEventArgs e)
		{
			return GetNodeAt(PointToClient(new Point(e.X, e.Y)));
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			dragOver = null;
			if (ClientDragEnter != null)
				ClientDragEnter(this, e);
			if (GroupDragEnter != null)
				GroupDragEnter(this, NodeUnder(e), e);
		}

		/// <summary>Raises NodeDragEnter each time the pointer comes over another node.</summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			Node n = NodeUnder(e);
			if (n != null && n != dragOver && NodeDragEnter != null)
				NodeDragEnter(this, n, e);
			dragOver = n;
		}

		/// <summary>A drop onto a node raises NodeDragDrop only; a drop beside the nodes raises DragDrop.</summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			Node n = NodeUnder(e);
			if (n == null)
				base.OnDragDrop(e);
			else if (NodeDragDrop != null)
				NodeDragDrop(this, n, e);
		}

		/// <summary>
		/// As the original control, a press on a node selects it, before MouseDown and Click; the
		/// press that selects a node does not also start editing its label.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeNode v = base.GetNodeAt(e.Location);
			bool labelEdit = LabelEdit;
			if (v != null && v != base.SelectedNode)
			{
				base.SelectedNode = v;
				LabelEdit = false;
			}
			base.OnMouseDown(e);
			LabelEdit = labelEdit;
		}
	}
}
