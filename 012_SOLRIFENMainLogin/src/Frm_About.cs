using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SOLRIFEN.FileSeach;

namespace SOLRIFEN.MainLogin
{
	/// <summary>关于: product name, version and copyright of the program.</summary>
	public class Frm_About : DialogForm
	{
		public Frm_About()
		{
			Text = "关于";
			btnCancel.Visible = false;
			Assembly a = Assembly.GetExecutingAssembly();
			AssemblyCopyrightAttribute c = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(a, typeof(AssemblyCopyrightAttribute));
			AddRow(new Label { Text = "产品" }, new Label { Text = Application.ProductName });
			AddRow(new Label { Text = "版本" }, new Label { Text = Application.ProductVersion });
			AddRow(new Label { Text = "版权" }, new Label { Text = c == null ? "" : c.Copyright });
		}
	}

	/// <summary>检查更新: shows the running version; no update server is known, so nothing is fetched.</summary>
	public class FrmUpdate : DialogForm
	{
		public FrmUpdate()
		{
			Text = "检查更新";
			btnCancel.Visible = false;
			AddRow(new Label { Text = "当前版本" }, new Label { Text = Application.ProductVersion });
			AddRow(new Label(), new Label { Text = "没有配置更新服务器", AutoSize = true });
			// Program.Main runs this window with Application.Run, where a DialogResult does not close it.
			btnOK.Click += delegate { Close(); };
		}
	}
}
