/*
 * Comparer for a ListView's sorting. It compares the SortColumn text of two items, ascending or
 * descending by Order, and returns 0 when Order is None.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SOLRIFEN.MainLogin
{
	/// <summary>Sorts a list view by one column: numbers and dates by value, other text as text.</summary>
	public class ListViewColumnSorter : IComparer
	{
		public int SortColumn { get; set; }
		public SortOrder Order { get; set; }

		public int Compare(object x, object y)
		{
			if (Order == SortOrder.None)
				return 0;
			string a = Cell((ListViewItem)x), b = Cell((ListViewItem)y);
			decimal na, nb;
			DateTime da, db;
			int result;
			// Both cells must parse as numbers for a numeric compare, otherwise both as dates. So
			// "10" sorts after "9", while a number against text is compared as text.
			if (decimal.TryParse(a, out na) && decimal.TryParse(b, out nb))
				result = na.CompareTo(nb);
			else if (DateTime.TryParse(a, out da) && DateTime.TryParse(b, out db))
				result = da.CompareTo(db);
			else
				result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
			return Order == SortOrder.Descending ? -result : result;
		}

		string Cell(ListViewItem item)
		{
			return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
		}
	}
}
