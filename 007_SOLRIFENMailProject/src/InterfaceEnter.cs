/*
 * Connects frm_MailClient to the plug-in host through FormInterface. The constructor sets the
 * plug-in's ID, name and description. ShowMainForm builds a new form from the inherited connection
 * info, passes it the current user info, places it at the top-left and shows it. The form's
 * Activated and Closing events are passed on to the base handlers along with the function ID, and
 * closing clears _FormShowed so the host treats the form as gone.
 */
using System;
using SOLRIFEN.Common.PlugInInterface;
using System.Windows.Forms;

namespace SOLRIFEN.MailProject
{
    class InterfaceEnter : FormInterface
    {
        frm_MailClient objMainForm = null;

        public InterfaceEnter()
        {
            _FunctionID = "MailClientPlugIN";
            _FunctionName = "邮件助手";
            _FunctionDesc = "邮件助手";
            _FormShowed = false;
        }

        public override void ShowMainForm(Form MdiForm)
        {
            objMainForm = new frm_MailClient(_cnnInfo);
            objMainForm.Closing += new System.ComponentModel.CancelEventHandler(this.FrmWindow_Closing1);
            objMainForm.Activated += new System.EventHandler(this.FrmWindow_Activated1);
            objMainForm.CurrentUserInfo = currentUserInfo;
            objMainForm.Top = 0;
            objMainForm.Left = 0;
            objMainForm.Show();
            _FormShowed = true;
        }

        private void FrmWindow_Activated1(object sender, EventArgs e)
        {
            this.FrmWindow_Activated(this._FunctionID, sender, e);
        }

        private void FrmWindow_Closing1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _FormShowed = false;
            this.FrmWindow_Closing(this._FunctionID, sender, e);
        }

        public override void ActivateForm()
        {
            // ShowMainForm must have run first, because objMainForm stays null until it does.
            objMainForm.Activate();
            base.ActivateForm();
        }

        public void Dispose()
        {
        }
    }
}
