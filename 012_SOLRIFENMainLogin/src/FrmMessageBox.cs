using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.MainLogin
{
	/// <summary>A small message window the main window shows beside a refused drop; setting Message shows it.</summary>
	public class FrmMessageBox : Form
	{
		readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

		public FrmMessageBox()
		{
			Text = "提示";
			ClientSize = new Size(320, 90);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom };
			ok.Click += delegate { Hide(); };
			Controls.Add(label);
			Controls.Add(ok);
			FormClosing += (s, e) => { e.Cancel = true; Hide(); };
		}

		public string Message
		{
			get { return label.Text; }
			set { label.Text = value; Show(); Activate(); }
		}
	}
}
