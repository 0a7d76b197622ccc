/*
 * Dialog that picks one file type from the ";"-separated list read through cnnInfo when the form
 * loads. The first type is preselected, and filetype returns the combo box's text.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.Utility;

namespace SOLRIFEN.FileSeach
{
	/// <summary>Picks one of the managed file types.</summary>
	public class frm_FindByType : DialogForm
	{
		/// <summary>
		/// Must be set before the form is shown, because Load uses it.
		/// </summary>
		public ConnInfo cnnInfo;
		public CurrentInfo CurrentUserInfo;
		public ComboBox cmbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

		public frm_FindByType()
		{
			Text = "按文档类型查找";
			AddRow(new Label { Text = "文档类型" }, cmbType);
			Load += delegate
			{
				cmbType.Items.AddRange(Regex.Split(SolrifenOpts.GetFileType(cnnInfo, ""), ";"));
				if (cmbType.Items.Count > 0)
					cmbType.SelectedIndex = 0;
			};
		}

		/// <summary>The chosen type, without the dot.</summary>
		public string filetype { get { return cmbType.Text; } }
	}
}
