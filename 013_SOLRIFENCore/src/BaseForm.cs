using System.Windows.Forms;

namespace SOLRIFEN.FormBase
{
	/// <summary>The common base of the program's working windows.</summary>
	public class BaseForm : Form
	{
	}
}
