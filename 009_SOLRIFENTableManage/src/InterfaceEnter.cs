/*
 * Opens a form under a plugin ID and feeds its window events back to the FormInterface base.
 * ShowMainForm builds a new frm_TableManage on each call, gives it the base's user, user info and
 * connection data, shows it and sets _FormShowed. Closing the form clears that flag, and both
 * closing and activation are forwarded to the base with _FunctionID. ActivateForm relies on
 * ShowMainForm having run first.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SOLRIFEN.Common.Entity;
using SOLRIFEN.Common.PlugInInterface;

namespace SOLRIFEN.TableManage
{
    public class InterfaceEnter : FormInterface
    {
        /// <summary>
        /// Null until ShowMainForm runs, and replaced on each later call, so ActivateForm reaches
        /// only the most recently created form.
        /// </summary>
        frm_TableManage objMainForm = null;
        public InterfaceEnter()
        {
            _FunctionID = "TableManagePlugIN";
            _FunctionName = "表格管理";
            _FunctionDesc = "表格管理";
            _FormShowed = false;
        }

        public override void ShowMainForm(Form MdiForm)
        {
            objMainForm = new frm_TableManage(); 
            objMainForm.Closing += new CancelEventHandler(this.FrmWindow_Closing1);
            objMainForm.Activated += new System.EventHandler(this.FrmWindow_Activated1);
            // These are set before Show so the form has the user and connection data when it first
            // displays.
            objMainForm.solrifenUser = this._ObjUser;
            objMainForm.CurrentUserInfo = this.currentUserInfo;
            objMainForm.cnnInfo = this._cnnInfo;
            objMainForm.Show();
            _FormShowed = true;
        }

        private void FrmWindow_Activated1(object sender, System.EventArgs e)
        {
            this.FrmWindow_Activated(_FunctionID, sender, e);            
        }
        private void FrmWindow_Closing1(object sender, CancelEventArgs e)
        {
            _FormShowed = false;
            this.FrmWindow_Closing(_FunctionID, sender, e);            
        }

        public override void ActivateForm()
        {
            objMainForm.Activate();
            base.ActivateForm();
        }
        public void Dispose()
        {
        }
    }
}
