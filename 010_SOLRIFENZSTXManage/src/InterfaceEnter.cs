/*
 * Plugs the custom-category window into the host as a FormInterface. The constructor fixes the
 * function ID, name and description. ShowMainForm builds a fresh frm_ZSTXManage, hands it the
 * user, current-user info and connection, and forwards its Activated and Closing events to the
 * base handlers tagged with the function ID. _FormShowed records whether the window is open.
 */
using System;
using System.Windows.Forms;
using SOLRIFEN.Entity;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.Utility;
namespace SOLRIFEN.ZSTXManage
{
    public class InterfaceEnter : FormInterface
    {
        /// <summary>
        /// Set only by ShowMainForm, and each call replaces it with a new window.
        /// </summary>
        private frm_ZSTXManage objMainForm = null;
        public InterfaceEnter()
        {
            _FunctionID = "ZSTXManagePlugIN";
            _FunctionName = "自定义分类";
            _FunctionDesc = "自定义分类";
            _FormShowed = false;
        }

        #region 展示窗口

        public override void ShowMainForm(Form MdiForm)
        {
            // The values are copied in before Show because the form's Load handler builds its tree
            // through cnnInfo.
            this.objMainForm = new frm_ZSTXManage();
            objMainForm.Closing += new System.ComponentModel.CancelEventHandler(this.FrmWindow_Closing1);
            objMainForm.Activated += new System.EventHandler(this.FrmWindow_Activated1);
            objMainForm.solrifenUser = _ObjUser;
            objMainForm.CurrentUserInfo = this.currentUserInfo;
            objMainForm.cnnInfo = this._cnnInfo;
            objMainForm.Show();
            _FormShowed = true;
        }

        private void FrmWindow_Activated1(object sender, EventArgs e)
        {
            this.FrmWindow_Activated(_FunctionID, sender, e);
        }

        private void FrmWindow_Closing1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _FormShowed = false;
            this.FrmWindow_Closing(_FunctionID, sender, e);
        }
        public override void ActivateForm()
        {
            // Relies on ShowMainForm having run first, since objMainForm is null until then.
            this.objMainForm.Activate();
            base.ActivateForm();
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
