using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// 文件转移: moves the listed documents (name in column 0, folder in column 7) into another
	/// drive or folder, each keeping its path below the data folder, so the archive's folder paths
	/// hold below the new place.
	/// </summary>
	public class frm_FileMove : Form
	{
		public ListView ListV = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		public TextBox txtTarget = new TextBox { Dock = DockStyle.Fill };
		public Button btnMove = new Button { Text = "转移", Dock = DockStyle.Right };

		public frm_FileMove()
		{
			Size = new Size(640, 420);
			foreach (string c in new[] { "名称", "大小", "类型", "状态", "修改时间", "访问时间", "创建时间", "位置" })
				ListV.Columns.Add(c, 80);
			Button browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
			browse.Click += delegate
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog())
					if (dlg.ShowDialog(this) == DialogResult.OK)
						txtTarget.Text = dlg.SelectedPath;
			};
			Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			bar.Controls.AddRange(new Control[] { txtTarget, browse, btnMove });
			Controls.Add(ListV);
			Controls.Add(bar);
			btnMove.Click += new EventHandler(btnMove_Click);
		}

		/// <summary>Where the file goes: its path below the data folder, under the target folder.</summary>
		public static string Target(string file, string dataPath, string target)
		{
			string root = Path.GetFullPath(dataPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(file);
			return Path.Combine(target, full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full.Substring(root.Length) : Path.GetFileName(full));
		}

		private void btnMove_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(txtTarget.Text))
			{
				MessageBox.Show("请选择转移到的文件夹", "提示");
				return;
			}
			int moved = 0;
			foreach (ListViewItem item in ListV.Items)
			{
				string source = Path.Combine(item.SubItems[7].Text, item.Text);
				if (!File.Exists(source))
					continue;
				string target = Target(source, GlobalParams.DataPath, txtTarget.Text);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Move(source, target);
				item.SubItems[7].Text = Path.GetDirectoryName(target);
				moved++;
			}
			MessageBox.Show("已转移 " + moved + " 个文档", "提示");
		}
	}
}
