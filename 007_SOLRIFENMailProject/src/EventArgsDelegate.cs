/*
 * Carries the checked state of a DataGridView checkbox header in an event argument, with a
 * matching handler delegate; CheckedState is false until set.
 */
using System;

namespace SOLRIFEN.MailProject
{
    public class datagridviewCheckboxHeaderEventArgs : EventArgs
    {
        private Boolean checkedState = false;
        /// <summary>
        /// 设置 CheckBoxHeader勾选状态
        /// </summary>
        public Boolean CheckedState
        {
            get { return checkedState; }
            set { checkedState = value; }
        }
    }

    public delegate void datagridviewcheckboxHeaderEventHander(object sender, datagridviewCheckboxHeaderEventArgs e);

}
