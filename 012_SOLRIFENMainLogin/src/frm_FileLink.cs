/*
 * Tool window listing the documents getLinkFile returns for fileID, by name and archive folder
 * path, with each row tagged with that document's id. Closing only hides it, so the same instance
 * can be reused by setting fileID and calling showLinkfile again.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MainLogin
{
	/// <summary>显示文件关联: the documents filed under the same categories as the chosen one.</summary>
	public class frm_FileLink : Form
	{
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public int fileID;
		public ListView lvLink = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public frm_FileLink()
		{
			Text = "文件关联";
			Size = new Size(360, 420);
			ShowInTaskbar = false;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			lvLink.Columns.Add("名称", 150);
			lvLink.Columns.Add("位置", 190);
			Controls.Add(lvLink);
			// Cancelling FormClosing keeps the form and its list alive; the window is hidden
			// instead.
			FormClosing += (s, e) => { e.Cancel = true; Hide(); };
		}

		/// <summary>Lists the documents linked to fileID.</summary>
		public void showLinkfile()
		{
			lvLink.Items.Clear();
			// Rows are rebuilt from scratch on each call, after the list is cleared above.
			foreach (SOLRIFEN_FileList f in SolrifenOpts.getLinkFile(cnnInfo, fileID))
				lvLink.Items.Add(new ListViewItem(new[] { f.fileName, SOLRIFENFunction.GetFolderPath(cnnInfo, f.folderID, "") }) { Tag = f.id });
		}
	}
}
