using System;
using System.ComponentModel;
using System.Windows.Forms;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;

namespace SOLRIFEN.Common.PlugInInterface
{
	/// <summary>
	/// Base of a plug-in entry: the main window finds each subclass in the PlugIn folder, hands it
	/// the session, the connection and the user, and asks it to show or activate its window.
	/// </summary>
	public class FormInterface
	{
		protected string _FunctionID;
		protected string _FunctionName;
		protected string _FunctionDesc;
		protected bool _FormShowed;
		protected SOLRIFEN_User _ObjUser;
		protected ConnInfo _cnnInfo;
		protected CurrentInfo currentUserInfo;

		/// <summary>Raised with the plug-in's function id when its window is activated.</summary>
		public event Action<string, object, EventArgs> WindowActivated;
		/// <summary>Raised with the plug-in's function id when its window closes.</summary>
		public event Action<string, object, CancelEventArgs> WindowClosing;

		public string GetFunctionID { get { return _FunctionID; } }
		public bool GetFormShowed { get { return _FormShowed; } }
		public SOLRIFEN_User UserSession { set { _ObjUser = value; } }
		public ConnInfo cnnInfo { set { _cnnInfo = value; } }
		public CurrentInfo CurrentUserInfo { set { currentUserInfo = value; } }
		public object RemotingService { get; set; }

		public virtual void ShowMainForm(Form MdiForm)
		{
		}

		public virtual void ActivateForm()
		{
		}

		protected void FrmWindow_Activated(string functionId, object sender, EventArgs e)
		{
			if (WindowActivated != null)
				WindowActivated(functionId, sender, e);
		}

		protected void FrmWindow_Closing(string functionId, object sender, CancelEventArgs e)
		{
			if (WindowClosing != null)
				WindowClosing(functionId, sender, e);
		}
	}
}
