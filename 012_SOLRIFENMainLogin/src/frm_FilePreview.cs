using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SOLRIFEN.MainLogin
{
	/// <summary>预览文档: the document shown read-only in the preview pane.</summary>
	public class frm_FilePreview : Form
	{
		public string fileName;
		/// <summary>The document is locked; the preview stays read-only either way.</summary>
		public bool IsClock;
		public OfficeEmbed officeEmbed = new OfficeEmbed { Dock = DockStyle.Fill };

		public frm_FilePreview()
		{
			Size = new Size(700, 520);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(officeEmbed);
			Load += delegate
			{
				Text = "预览文档 - " + Path.GetFileName(fileName) + (IsClock ? " (锁定)" : "");
				officeEmbed.LoadFile(fileName);
			};
		}
	}
}
