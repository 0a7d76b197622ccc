/*
 * Shows one group of import items, all checked, each with its name and its column-7 location. On
 * OK every unchecked item is removed from ListView2 and ListView3. The caller fills ListItems and
 * both list views before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// One group of identical documents from the tidy-up (相同): the user keeps the checked copies;
	/// the others leave the identical list (ListView2) and the import list (ListView3).
	/// </summary>
	public class frm_FileIn : DialogForm
	{
		public object frmMain;
		public List<ListViewItem> ListItems;
		public DoubleBufferListView ListView2;
		public DoubleBufferListView ListView3;
		public ListView lvGroup = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true, Height = 220 };

		public frm_FileIn()
		{
			ClientSize = new Size(520, 300);
			lvGroup.Columns.Add("名称", 160);
			lvGroup.Columns.Add("位置", 320);
			Fields.ColumnCount = 1;
			Fields.Controls.Add(new Label { Text = "勾选要保留的文档,未勾选的将不再导入", AutoSize = true });
			lvGroup.Dock = DockStyle.Fill;
			Fields.Controls.Add(lvGroup);
			btnOK.Click += new EventHandler(btnOK_Click);
			Load += delegate
			{
				foreach (ListViewItem item in ListItems)
					lvGroup.Items.Add(new ListViewItem(new[] { item.Text, item.SubItems.Count > 7 ? item.SubItems[7].Text : "" }) { Checked = true, Tag = item });
			};
		}

		/// <summary>
		/// Walks backwards so that RemoveAt does not shift items not yet checked. A row matches if
		/// it is the same object, or has the same name and column-7 text, so copies in the other
		/// list go too. A null list is skipped.
		/// </summary>
		static void RemoveSame(ListView list, ListViewItem item)
		{
			if (list == null)
				return;
			for (int i = list.Items.Count - 1; i >= 0; i--)
				if (list.Items[i] == item || (list.Items[i].Text == item.Text && list.Items[i].SubItems.Count > 7 && item.SubItems.Count > 7
					&& list.Items[i].SubItems[7].Text == item.SubItems[7].Text))
					list.Items.RemoveAt(i);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem row in lvGroup.Items)
				if (!row.Checked)
				{
					ListViewItem item = (ListViewItem)row.Tag;
					RemoveSame(ListView2, item);
					RemoveSame(ListView3, item);
				}
		}
	}
}
