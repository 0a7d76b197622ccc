/*
 * Edits Menus.xml in place through a tree. On Load, each Menu element, and each Menu under its
 * Items child, becomes a tree node whose Tag is the element itself. Selecting a node copies its
 * attributes into the edit controls. Each edit then writes its attribute straight into the loaded
 * XmlDocument, and 保存 saves that whole document back to the same path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// 菜单设置: the entries of Menus.xml (title, tooltip, enabled, checked of each Menu element, as
	/// Menus.AddMenuItem reads them); 保存 writes the edits back to the file.
	/// </summary>
	public class frm_MenuConfig : Form
	{
		readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Menus.xml");
		readonly XmlDocument doc = new XmlDocument();
		public TreeView tvMenus = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
		public TextBox txtTitle = new TextBox { Dock = DockStyle.Top };
		public TextBox txtTooltip = new TextBox { Dock = DockStyle.Top };
		public CheckBox chkEnable = new CheckBox { Text = "可用", Dock = DockStyle.Top };
		public CheckBox chkChecked = new CheckBox { Text = "选中", Dock = DockStyle.Top };
		public Button btnSave = new Button { Text = "保存", Dock = DockStyle.Bottom };

		public frm_MenuConfig()
		{
			Text = "菜单设置";
			Size = new Size(460, 320);
			// The Top-docked controls stack in reverse order of this array, so the 标题 label comes
			// first. The tree is added after the panel, so it docks Left before the panel fills
			// the rest.
			Panel edit = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
			edit.Controls.AddRange(new Control[] { btnSave, chkChecked, chkEnable, txtTooltip, new Label { Text = "提示", Dock = DockStyle.Top }, txtTitle, new Label { Text = "标题", Dock = DockStyle.Top } });
			Controls.Add(edit);
			Controls.Add(tvMenus);
			tvMenus.AfterSelect += delegate { Show(Current); };
			txtTitle.TextChanged += delegate { Set("title", txtTitle.Text); };
			txtTooltip.TextChanged += delegate { Set("tooltip", txtTooltip.Text); };
			chkEnable.CheckedChanged += delegate { Set("enable", chkEnable.Checked ? "true" : "false"); };
			chkChecked.CheckedChanged += delegate { Set("checked", chkChecked.Checked ? "true" : "false"); };
			btnSave.Click += delegate { doc.Save(path); MessageBox.Show("菜单设置已保存", "提示"); };
			Load += delegate
			{
				// Without the file the tree stays empty, so no node can be selected and Set has no
				// element to write to.
				if (!File.Exists(path))
					return;
				doc.Load(path);
				Fill(doc.DocumentElement, tvMenus.Nodes);
				tvMenus.ExpandAll();
			};
		}

		XmlElement Current { get { return tvMenus.SelectedNode == null ? null : (XmlElement)tvMenus.SelectedNode.Tag; } }

		static void Fill(XmlNode parent, TreeNodeCollection nodes)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement e = child as XmlElement;
				if (e == null)
					continue;
				// Only elements named Menu become nodes; any other element is skipped together
				// with everything below it.
				if (e.Name == "Menu")
				{
					TreeNode node = nodes.Add(e.GetAttribute("title"));
					node.Tag = e;
					XmlNode items = e.SelectSingleNode("Items");
					if (items != null)
						Fill(items, node.Nodes);
				}
			}
		}

		bool showing;

		void Show(XmlElement e)
		{
			// showing keeps the control events raised here from writing back, so merely selecting
			// a node adds no missing attribute. Any value but exactly "true" shows unchecked.
			showing = true;
			txtTitle.Text = e.GetAttribute("title");
			txtTooltip.Text = e.GetAttribute("tooltip");
			chkEnable.Checked = e.GetAttribute("enable") == "true";
			chkChecked.Checked = e.GetAttribute("checked") == "true";
			showing = false;
		}

		void Set(string attribute, string value)
		{
			if (showing || Current == null)
				return;
			Current.SetAttribute(attribute, value);
			// Renaming keeps the tree node's caption in step with the title attribute.
			if (attribute == "title")
				tvMenus.SelectedNode.Text = value;
		}
	}
}
