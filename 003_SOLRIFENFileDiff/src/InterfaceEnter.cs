/*
 * Hosts the file-comparison window as a plugin: ShowMainForm builds a new frm_FileDiff on each
 * call, sizes it from the host MDI form, shows it and sets _FormShowed. The window's Activated and
 * Closing events reach the base-class handlers tagged with this plugin's function ID, and closing
 * clears _FormShowed.
 */
using System;
using System.Windows.Forms;
using SOLRIFEN.Common.PlugInInterface;
namespace SOLRIFEN.FileDiff
{
    /// <summary>
    /// 插件各功能项的相关参数
    /// </summary>
    public class InterfaceEnter : FormInterface
    {
        #region 插件项属性
        private frm_FileDiff objMainForm = null;//插件indow窗口对象
        /// <summary>
        /// 构造函数
        /// </summary>
        public InterfaceEnter()
        {
            //插件项唯一id
            _FunctionID = "FileDiffPlugIN";
            //插件名字
            _FunctionName = "文档比较";
            //插件的功能描述
            _FunctionDesc = "文档比较";
            _FormShowed = false;
        }

        public override void ShowMainForm(Form MdiForm)
        {
            objMainForm = new frm_FileDiff();
            objMainForm.Closing += this.FrmWindow_Closing1;
            objMainForm.Activated += FrmWindow_Activated1;
            objMainForm.Top = 0;
            objMainForm.Left = 0;
            if (MdiForm.WindowState != FormWindowState.Minimized)
            {
                // Integer division runs before the multiply, so a 1005-pixel width gives 1005 / 10
                // * 9 = 900, and a 700-pixel height gives 560. A minimized host keeps the form's
                // default size.
                objMainForm.Width = MdiForm.Width / 10 * 9;
                objMainForm.Height = MdiForm.Height / 10 * 8;
            }
            objMainForm.Show();
            _FormShowed = true;
        }

        void FrmWindow_Activated1(object sender, EventArgs e)
        {
            this.FrmWindow_Activated(_FunctionID, sender, e);
        }

        void FrmWindow_Closing1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _FormShowed = false;
            this.FrmWindow_Closing(_FunctionID, sender, e);


        }



        /// <summary>
        /// 将窗口显示到最前面，并获取焦点
        /// </summary>
        public override void ActivateForm()
        {
            // ShowMainForm must have run first, since objMainForm is only assigned there.
            objMainForm.Activate();
            base.ActivateForm();
        }
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion
    }
}
