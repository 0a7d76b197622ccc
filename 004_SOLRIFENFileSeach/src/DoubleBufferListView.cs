using System.Windows.Forms;

namespace SOLRIFEN.FileSeach
{
	/// <summary>A list view drawn through a back buffer, so long lists do not flicker while they fill.</summary>
	public class DoubleBufferListView : ListView
	{
		public DoubleBufferListView()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}
	}
}
