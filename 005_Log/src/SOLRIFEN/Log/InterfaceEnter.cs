/*
 * Opens a FrmLog window as a plug-in of the FormInterface base. The constructor sets the ID, name
 * and description; ShowMainForm builds a new FrmLog on each call, hands it the base's user, user
 * info and connection info, shows it and sets _FormShowed. The window's Activated and Closing
 * events go to the base handlers with this plug-in's ID, and closing also clears _FormShowed.
 */
using System;
using System.Windows.Forms;
using SOLRIFEN.Common.PlugInInterface;

namespace SOLRIFEN.Log
{
	/// <summary>
	/// Summary description for PlugInInterface.
	/// </summary>
	/// 
	public class InterfaceEnter : FormInterface
	{
		private FrmLog objMainForm = null;
		public InterfaceEnter()
		{
			_FunctionID = "LogPlugIN";
			_FunctionName = "操作日志";
			_FunctionDesc = "操作日志";	
			_FormShowed = false;
		}
		
		/// <summary>
		/// ShowMainForm
		/// 显示窗口
		/// </summary>
		/// <param name="MdiForm"></param>
		public override void ShowMainForm(Form MdiForm)
		{
			
			objMainForm = new FrmLog();
			objMainForm.Closing += new System.ComponentModel.CancelEventHandler(FrmWindow_Closing1);
			objMainForm.Activated +=new EventHandler(FrmWindow_Activated1); 
			objMainForm.solrifenUser = this._ObjUser;
			objMainForm.CurrentUserInfo = currentUserInfo;
			objMainForm.cnnInfo = this._cnnInfo;
			objMainForm.Show();
			_FormShowed=true;
			
			
		}
		
		private void FrmWindow_Activated1(object sender, EventArgs e)
		{
			FrmWindow_Activated(_FunctionID, sender, e);
		}
		
		private void FrmWindow_Closing1(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_FormShowed = false;
			FrmWindow_Closing(_FunctionID, sender, e);
		}


		/// <summary>
		/// ActivateForm
		/// 激活Form
		/// </summary>
		public override void ActivateForm()
		{
			
			// objMainForm stays null until ShowMainForm has run, so that must be called first.
			objMainForm.Activate();
			base.ActivateForm();
		}


		

		

		/// <summary>
		/// Dispose
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
			
		}
	}
}
