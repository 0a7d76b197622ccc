/*
 * Builds an application menu bar in two layers: a fixed skin menu, which ends with an About entry,
 * and then a tree of items read from the XML file at Path. Clicks are turned into calls outward:
 * skin items raise RefeshFaceEvent with the clicked item's Name, and XML items that carry a usable
 * DllInfo node raise SetPlugInEvent with the DllInfo stored for them. AddMenuItem fills the
 * dictionary dic, keyed by item Name ("Item" plus the XML id), and tsmiSub_Click reads it back, so
 * the loader and the click handler share that state. Path must be set before LoadAllMenu runs.
 * Handlers must be attached to the events before the user clicks, because the click handlers
 * invoke the events directly and an event with no subscriber is null.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Common;
using SOLRIFEN.Entity;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 加载指定的菜单
    /// </summary>
    public class Menus
    {

        #region 属性

        private SOLRIFEN.Entity.CurrentInfo _CurrentUserInfo;
        /// <summary>
        /// 当前用户
        /// </summary>
        public SOLRIFEN.Entity.CurrentInfo CurrentUserInfo
        {
            get { return _CurrentUserInfo; }
            set { _CurrentUserInfo = value; }
        }


        /// <summary>
        /// Connection settings handed as they are to the mail client form in mnEmail_Click. The
        /// form receives whatever the field holds at click time, which is null until the caller
        /// sets cnnInfo.
        /// </summary>
        private SOLRIFEN.DBCommon.ConnInfo _cnnInfo;

        public SOLRIFEN.DBCommon.ConnInfo cnnInfo
        {
            get { return _cnnInfo; }
            set { _cnnInfo = value; }
        }

        /// <summary>
        /// Read only by LoadAllMenu, once per call. Changing it afterwards does not rebuild or
        /// remove menus that were already added.
        /// </summary>
        private string _Path;
        /// <summary>
        /// XML菜单文件路径
        /// </summary>
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        /// <summary>
        /// MDI parent for the menu configuration window. ParentForm is write-only, so only that
        /// handler reads this field. If it is left null, the configuration window opens as an
        /// ordinary top-level window.
        /// </summary>
        private Form _parentForm;

        public Form ParentForm
        {
            set { _parentForm = value; }
        }
        #endregion

        #region 委托定义

        //委托
        public delegate void RefeshFace(string skinfacefile);
        //委托
        public delegate void SetPlugIn(DllInfo dll);
        //委托
        public delegate void changeuser(string UID);
        //委托
        public delegate void windowsCascade(string strWindowsCascade);
        #endregion

        #region 事件申明
        /// <summary>
        /// 菜单和工具条上的按钮都将调用此事件的委托
        /// </summary>
        public event SetPlugIn SetPlugInEvent;

        /// <summary>
        /// 此事件是系统的皮肤的委托
        /// </summary>
        public event RefeshFace RefeshFaceEvent;


        /// <summary>
        /// 此事件是多文档窗口排列的委托
        /// </summary>
        public event windowsCascade windowsCascadeEvent;
        #endregion

        #region 方法定义
        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="strpath">绝对地址(尤其注意的是文件后缀名)</param>
        /// <returns></returns>
        public bool FileExit(string strpath)
        {
            // File.Exists returns false rather than throwing for null, empty or malformed paths
            // and for paths the process cannot check. Callers therefore get false in all those
            // cases and never an exception from this method.
            if (File.Exists(strpath))
            { return true; }
            else
                return false;
        }

        #region 自定义菜单
        /// <summary>
        /// 用户自定义菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMenuConfig_Click(System.Object sender, System.EventArgs e)
        {
            //窗体载入事件
            frm_MenuConfig frmMenuConfig = new frm_MenuConfig();
            // MdiParent is set before Show so the window opens inside the parent form. WinForms
            // throws ArgumentException here if a non-null parent is not an MDI container.
            frmMenuConfig.MdiParent = this._parentForm;
            frmMenuConfig.Show();
        }

        #endregion

        #region 帮助
        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnAbout_Click(object sender, System.EventArgs e)
        {
            // ShowDialog makes the About window modal, so this handler does not return until the
            // user closes it.
            Frm_About frmMenuConfig = new Frm_About();
            frmMenuConfig.ShowDialog();
        }
        #endregion

        #region 检查更新
        /// <summary>
        /// 系统更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnUpdate_Click(object sender, System.EventArgs e)
        {
            // The update window is shown modally as well, blocking the calling window until it
            // closes.
            FrmUpdate fu = new FrmUpdate();
            fu.ShowDialog();
        }
        #endregion

        #region 邮件
        private void mnEmail_Click(object sender, EventArgs e)
        {
            // The mail client gets the connection info from cnnInfo at click time and is shown
            // modally.
            SOLRIFEN.MailProject.frm_MailClient fu = new SOLRIFEN.MailProject.frm_MailClient(cnnInfo);
            fu.ShowDialog();
        }
        #endregion

        #region 皮肤切换
        /// <summary>
        /// 皮肤切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMenuFace_Click(System.Object sender, System.EventArgs e)
        {
            //起此名称的依据就是,在XML文件上取皮肤文件名称
            string strFaceFile = ((ToolStripMenuItem)sender).Name;
            // The skin handler receives the clicked item's Name, not its displayed Text; for
            // example, the XP blue item passes "mnuFacexpblue". A handler must be attached to
            // RefeshFaceEvent first, since invoking an event with no subscriber throws
            // NullReferenceException.
            RefeshFaceEvent(strFaceFile);

        }
        #endregion

        #region 多文档窗口

        private void Cascade_Click(object sender, System.EventArgs e)
        {
            // This uses the same Name-as-payload scheme as the skin items. A blank or
            // whitespace-only Name is dropped and nothing is raised; any other Name goes to
            // windowsCascadeEvent, which then needs a subscriber.
            string strwindowsCascade = ((ToolStripMenuItem)sender).Name;
            if (strwindowsCascade.Trim() != "")
            {
                windowsCascadeEvent(strwindowsCascade);
            }
        }
        #endregion


        /// <summary>
        /// 加载插入式菜单（如皮肤，关于等等）
        /// </summary>
        /// <param name="menuStrip"></param>
        /// <param name="toolStrip"></param>
        public void LoadAllMenu(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            // The skin menu below is fixed in code; after it, each top-level Menu of the XML file
            // is added through AddMenuItem. A null or missing path adds nothing and raises no
            // error.
            if (FileExit(_Path))
            {

                #region 皮肤切换
                // The skin menu is built first and appended to menuStrip ahead of every XML menu,
                // so it precedes them in the bar. The result of Common.GetHotKey is assigned to
                // ShortcutKeys, so it is a Keys value built from the "Ctrl+P" text.
                ToolStripMenuItem mnuFace = new ToolStripMenuItem();
                mnuFace.Text = "皮肤(&P)";
                mnuFace.Name = "mnuFace";
                mnuFace.ShortcutKeys = Common.GetHotKey("Ctrl+P");
                menuStrip.Items.Add(mnuFace);

                // Leaf items get the skin Click handler. Every item below that holds sub-items
                // (XP, Wave, Warm and so on) gets none, so clicking such a group only opens its
                // submenu and raises nothing.
                ToolStripMenuItem menuItemChild = new ToolStripMenuItem();
                menuItemChild.Text = "系统默认";
                menuItemChild.Name = "mnuFaceSysDefault";
                //父菜单绑定方法！                 
                menuItemChild.Click += new System.EventHandler(this.mnuMenuFace_Click);
                mnuFace.DropDownItems.Add(menuItemChild);

                // menuChild and tsmiChildSon are reused for each group and style. Each new
                // assignment starts a fresh item, and the previous one stays reachable through the
                // DropDownItems it was added to.
                ToolStripMenuItem menuChild = new ToolStripMenuItem();
                menuChild.Text = "XP风格";
                menuChild.Name = "mnuFaceWinXP";
                mnuFace.DropDownItems.Add(menuChild);

                //父菜单下的子菜单
                ToolStripMenuItem tsmiChildSon;
                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "蓝色";
                tsmiChildSon.Name = "mnuFacexpblue";
                //绑定方法！
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "绿色";
                tsmiChildSon.Name = "mnuFacexpgreen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "橙色";
                tsmiChildSon.Name = "mnuFacexporange";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "银色";
                tsmiChildSon.Name = "mnuFacexpsilver";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                // The Wave group has three styles. Each passes its own Name, from "mnuFaceWave1"
                // to "mnuFaceWave3", to the skin event.
                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Wave风格";
                menuChild.Name = "mnuFaceWave";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFaceWave1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFaceWave2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);
                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFaceWave3";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Warm风格";
                menuChild.Name = "mnuFaceWarm";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFaceWarm1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);
                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFaceWarm2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);
                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFaceWarm3";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);
                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式四";
                tsmiChildSon.Name = "mnuFaceWarm4";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Vista2风格";
                // Vista2 holds seven styles, the largest group here. As with the others, the event
                // receives each style's Name; for example, 样式四 passes "mnuFaceVista2_4".
                menuChild.Name = "mnuFaceVista2";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFaceVista2_1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFaceVista2_2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFaceVista2_3";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式四";
                tsmiChildSon.Name = "mnuFaceVista2_4";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式五";
                tsmiChildSon.Name = "mnuFaceVista2_5";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式六";
                tsmiChildSon.Name = "mnuFaceVista2_6";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式七";
                tsmiChildSon.Name = "mnuFaceVista2_7";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Vista风格";
                menuChild.Name = "mnuFaceVista";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "蓝色";
                tsmiChildSon.Name = "mnuFacevista1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "绿色";
                tsmiChildSon.Name = "mnuFacevista1_green";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Steel风格";
                menuChild.Name = "mnuFaceSteel";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "黑色";
                tsmiChildSon.Name = "mnuFacesteelblack";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "蓝色";
                tsmiChildSon.Name = "mnuFacesteelblue";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Sports风格";
                menuChild.Name = "mnuFaceSports";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "黑色";
                tsmiChildSon.Name = "mnuFacesportsblack";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "蓝色";
                tsmiChildSon.Name = "mnuFacesportsblue";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "灰色";
                tsmiChildSon.Name = "mnuFacesportscyan";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "绿色";
                tsmiChildSon.Name = "mnuFacesportsgreen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "橙色";
                tsmiChildSon.Name = "mnuFacesportsorange";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Silver风格";
                menuChild.Name = "mnuFaceSilver";
                mnuFace.DropDownItems.Add(menuChild);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFacesilver";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFacesilver_color1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFacesilver_color2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                // RealOne has no sub-items, so the handler goes on this group-level item itself.
                // MSN, MP10, MacOS and Longhorn below follow the same pattern.
                menuChild = new ToolStripMenuItem();
                menuChild.Text = "RealOne风格";
                menuChild.Name = "mnuFaceRealOne";
                //父菜单绑定方法！                 
                menuChild.Click += new System.EventHandler(this.mnuMenuFace_Click);
                mnuFace.DropDownItems.Add(menuChild);


                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Page风格";
                menuChild.Name = "mnuFacePage";
                mnuFace.DropDownItems.Add(menuChild);


                // This style item's Name, "mnuFacePage", equals the Name of its Page parent. The
                // parent has no Click handler, so only this child raises the skin event with that
                // string.
                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFacePage";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);



                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFacePage_color1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFacePage_color2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);



                menuChild = new ToolStripMenuItem();
                menuChild.Text = "One风格";
                menuChild.Name = "mnuFaceOne";
                mnuFace.DropDownItems.Add(menuChild);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "蓝色";
                tsmiChildSon.Name = "mnuFaceoneblue";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "金色";
                tsmiChildSon.Name = "mnuFaceonecyan";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "绿色";
                tsmiChildSon.Name = "mnuFaceonegreen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "橙色";
                tsmiChildSon.Name = "mnuFaceoneorange";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "MSN风格";
                menuChild.Name = "mnuFaceMSN";
                //父菜单绑定方法！                 
                menuChild.Click += new System.EventHandler(this.mnuMenuFace_Click);
                mnuFace.DropDownItems.Add(menuChild);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "MP10风格";
                menuChild.Name = "mnuFaceMP10";
                //父菜单绑定方法！                 
                menuChild.Click += new System.EventHandler(this.mnuMenuFace_Click);
                mnuFace.DropDownItems.Add(menuChild);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Midsummer风格";
                menuChild.Name = "mnuFaceMidsummer";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFacemidsummer";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFacemidsummer_color1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFacemidsummer_color2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式四";
                tsmiChildSon.Name = "mnuFacemidsummer_color3";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "MacOS风格";
                menuChild.Name = "mnuFaceMacOS";
                //父菜单绑定方法！                 
                menuChild.Click += new System.EventHandler(this.mnuMenuFace_Click);
                mnuFace.DropDownItems.Add(menuChild);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Longhorn风格";
                menuChild.Name = "mnuFaceLonghorn";
                //父菜单绑定方法！                 
                menuChild.Click += new System.EventHandler(this.mnuMenuFace_Click);
                mnuFace.DropDownItems.Add(menuChild);


                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Glass风格";
                menuChild.Name = "mnuFaceGlass";
                mnuFace.DropDownItems.Add(menuChild);



                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFaceglassbrown";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFaceglassgreen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFaceglassorange";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Emerald风格";
                menuChild.Name = "mnuFaceMEmerald";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFaceemerald";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFaceemerald_color1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFaceemerald_color2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式四";
                tsmiChildSon.Name = "mnuFaceemerald_color3";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Eighteen风格";
                menuChild.Name = "mnuFaceEighteen";
                mnuFace.DropDownItems.Add(menuChild);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFaceeighteen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFaceeighteen_color1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFaceeighteen_color2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Diamond风格";
                menuChild.Name = "mnuFaceDiamond";
                mnuFace.DropDownItems.Add(menuChild);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "蓝色";
                tsmiChildSon.Name = "mnuFacediamondblue";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "绿色";
                tsmiChildSon.Name = "mnuFacediamondgreen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Deep风格";
                menuChild.Name = "mnuFaceDeep";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "金色";
                tsmiChildSon.Name = "mnuFacedeepcyan";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "绿色";
                tsmiChildSon.Name = "mnuFacedeepgreen";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "橙色";
                tsmiChildSon.Name = "mnuFacedeeporange";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                menuChild = new ToolStripMenuItem();
                menuChild.Text = "Carlmness风格";
                menuChild.Name = "mnuFaceCarlmness";
                mnuFace.DropDownItems.Add(menuChild);

                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式一";
                tsmiChildSon.Name = "mnuFacecalmness";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式二";
                tsmiChildSon.Name = "mnuFacecalmness_color1";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);


                tsmiChildSon = new ToolStripMenuItem();
                tsmiChildSon.Text = "样式三";
                tsmiChildSon.Name = "mnuFacecalmness_color2";
                tsmiChildSon.Click += new System.EventHandler(this.mnuMenuFace_Click);
                menuChild.DropDownItems.Add(tsmiChildSon);

                //关于
                menuChild = new ToolStripMenuItem();
                // The About entry sits inside the skin dropdown, after every skin group. It opens
                // Frm_About through mnAbout_Click instead of raising the skin event.
                menuChild.Text = "关于(&A)";
                menuChild.Name = "mnuAbout";
                //父菜单绑定方法！                 
                menuChild.Click += new System.EventHandler(this.mnAbout_Click);
                mnuFace.DropDownItems.Add(menuChild);

                #endregion

                // The XML is parsed only after the skin menu is in place. A malformed or empty
                // file therefore makes Load throw XmlException out of this method, with the skin
                // menu already added to menuStrip.
                XmlDocument xd = new XmlDocument();
                xd.Load(_Path);
                // Only direct children of the root element named "Menu" become top-level items;
                // other elements, comments and text nodes are skipped. For example, a root holding
                // Menu, Config, Menu yields two new items.
                foreach (XmlNode xn in xd.DocumentElement.ChildNodes)
                {
                    if (xn.Name == "Menu")
                    {
                        // The item is added to menuStrip before AddMenuItem fills it. It keeps its
                        // place even if AddMenuItem's try block fails early and leaves it without
                        // Text or Name.
                        ToolStripMenuItem tsmi = new ToolStripMenuItem();
                        menuStrip.Items.Add(tsmi);
                        AddMenuItem(ref tsmi, xn);
                    }
                }
            }
        }


        #endregion
        #region 菜单载入和菜单点击事件

        string skinfacefile = "";
        /// <summary>
        /// Maps an item Name ("Item" plus the XML id) to the DllInfo built for it. AddMenuItem adds
        /// to it and tsmiSub_Click looks up by the clicked item's Name, so both must build the key
        /// the same way. Nothing shown clears it, so a second LoadAllMenu call on the same instance
        /// re-adds the same keys and Add throws ArgumentException.
        /// </summary>
        Dictionary<string, DllInfo> dic = new Dictionary<string, DllInfo>();


        /// <summary>
        /// 递增处理
        /// </summary>
        /// <param name="tsmi"></param>
        /// <param name="xn"></param>
        private void AddMenuItem(ref ToolStripMenuItem tsmi, XmlNode xn)
        {
            // temptsmi starts as the item passed in, and Icon, ShortCutKey and DllInfo nodes act
            // on it. An Items node reassigns it to each child item that node creates.
            ToolStripMenuItem temptsmi = tsmi;
            //皮肤控制
            string strToopTip;
            string strEnable;
            string strChecked;
            // A missing "tooltip", "enable" or "checked" attribute is skipped. A missing "title" or
            // "id" makes the .Value access throw, and the empty catch swallows it, so the item
            // keeps the Text and Name it already had. A non-boolean "enable" or "checked" value
            // throws FormatException and is swallowed the same way.
            try
            {
                // The null checks turn an absent attribute into null so that IsNullOrEmpty skips
                // it. An empty attribute value is skipped the same way and leaves the property at
                // its current value.
                strToopTip = xn.Attributes["tooltip"] == null ? null : xn.Attributes["tooltip"].Value;
                if (!string.IsNullOrEmpty(strToopTip))
                {
                    temptsmi.ToolTipText = strToopTip;
                }
                strEnable = xn.Attributes["enable"] == null ? null : xn.Attributes["enable"].Value;
                if (!string.IsNullOrEmpty(strEnable))
                {
                    // Boolean.Parse accepts only "true" or "false", in any letter case and with
                    // surrounding white space. For example, enable="1" throws, and because the
                    // rest of the block is then skipped, checked, title and id are not applied
                    // either.
                    temptsmi.Enabled = Boolean.Parse(strEnable);
                }
                strChecked = xn.Attributes["checked"] == null ? null : xn.Attributes["checked"].Value;
                if (!string.IsNullOrEmpty(strChecked))
                {
                    temptsmi.Checked = Boolean.Parse(strChecked);
                }

                // Text and Name are set last, so an earlier parse failure leaves them untouched.
                // For a node with id="12" and title="Orders", Name becomes "Item12", which is the
                // key the DllInfo case and tsmiSub_Click use.
                temptsmi.Text = xn.Attributes["title"].Value;
                temptsmi.Name = "Item" + xn.Attributes["id"].Value;
            }
            catch
            { }

            // Child nodes are handled in document order. The Items case reassigns temptsmi, so an
            // Icon, ShortCutKey or DllInfo node that comes after Items is applied to the last
            // child created there. These nodes affect this item only when they come before Items.
            foreach (XmlNode xmlnode in xn.ChildNodes)
            {
                switch (xmlnode.Name)
                {
                    case "Icon":
                        {
                            if (!string.IsNullOrEmpty(xmlnode.InnerText))
                            {
                                // Path.Combine resolves a relative icon path against the
                                // application's base folder, and a rooted path in the text is
                                // returned as it is. For example, "img\save.png" becomes
                                // BaseDirectory plus "img\save.png".
                                string strImagepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xmlnode.InnerText);
                                // A missing icon file is skipped silently and the item gets no
                                // image. An existing file is opened by Image.FromFile, which keeps
                                // the file open for as long as the image is alive.
                                if (FileExit(strImagepath))
                                    temptsmi.Image = System.Drawing.Image.FromFile(strImagepath); ;
                            }
                        }
                        break;
                    case "ShortCutKey":
                        {
                            if (!string.IsNullOrEmpty(xmlnode.InnerText))
                            {
                                // The text is handed to Common.GetHotKey, and its Keys result
                                // becomes the shortcut. This is the same conversion used for the
                                // skin menu's Ctrl+P.
                                temptsmi.ShortcutKeys = Common.GetHotKey(xmlnode.InnerText);
                            }
                        }
                        break;
                    case "DllInfo":
                        {
                            bool bTypeIsnull=true;
                            // bTypeIsnull stays true, and the node is ignored, when the node's
                            // text is empty, the type attribute is absent, or the type value is
                            // empty. Only a node with both text and a non-empty type gets a
                            // DllInfo and a Click handler.
                            if (!(string.IsNullOrEmpty(xmlnode.InnerText) || xmlnode.Attributes["type"] == null))
                            {
                                bTypeIsnull = string.IsNullOrEmpty(xmlnode.Attributes["type"].Value);
                            }
                            if (!bTypeIsnull)
                            {
                                // The type value selects the plug-in kind: "1" gives
                                // PlugInType.InternalDll, "2" ExternalDll, "3" ExternalExe, and
                                // any other value undefined. Every branch reads code, namespace
                                // and entryfunction. A missing one throws NullReferenceException
                                // here, outside the try block, and the exception leaves
                                // LoadAllMenu.
                                switch (xmlnode.Attributes["type"].Value)
                                {
                                    case "1": //内部插入式窗体
                                        // Here the namespace is trimmed before the comparison.
                                        // Either way, the node's trimmed text and its namespace as
                                        // written go into the new DllInfo.
                                        if (xmlnode.Attributes["namespace"].Value.Trim() == "SOLRIFEN")//默认实现
                                        {
                                            dllinfor = new DllInfo(Common.PlugInType.InternalDll, xmlnode.Attributes["code"].Value, xmlnode.InnerText.Trim(), xmlnode.Attributes["namespace"].Value, xmlnode.Attributes["entryfunction"].Value);
                                        }
                                        else
                                        {
                                            dllinfor =new DllInfo(Common.PlugInType.InternalDll, xmlnode.Attributes["code"].Value, xmlnode.InnerText.Trim(), xmlnode.Attributes["namespace"].Value, xmlnode.Attributes["entryfunction"].Value);
                                        }
                                        break;
                                    //外部插入式窗体
                                    case "2":
                                        dllinfor=new DllInfo(Common.PlugInType.ExternalDll, xmlnode.Attributes["code"].Value, xmlnode.InnerText.Trim(), xmlnode.Attributes["namespace"].Value, xmlnode.Attributes["entryfunction"].Value);
                                        break;
                                    //外部独立程序
                                    case "3":
                                        // Unlike the type "1" check, this comparison is not
                                        // trimmed. A namespace of " SOLRIFEN" therefore takes the
                                        // else branch, and its path is not placed under the PlugIn
                                        // folder.
                                        if (xmlnode.Attributes["namespace"].Value == "SOLRIFEN")//系统自带外部独立程序
                                        {
                                            // Only type "3" with namespace "SOLRIFEN" is resolved under
                                            // the application folder's PlugIn subfolder; every
                                            // other case passes the text through as written. For
                                            // example, text "tool.exe" becomes BaseDirectory +
                                            // "PlugIn\tool.exe".
                                            dllinfor=new DllInfo( Common.PlugInType.ExternalExe, xmlnode.Attributes["code"].Value, System.AppDomain.CurrentDomain.BaseDirectory + "PlugIn\\" + xmlnode.InnerText.Trim(), xmlnode.Attributes["namespace"].Value, xmlnode.Attributes["entryfunction"].Value);
                                        }
                                        else
                                        {
                                            dllinfor=new DllInfo( Common.PlugInType.ExternalExe, xmlnode.Attributes["code"].Value, xmlnode.InnerText.Trim(), xmlnode.Attributes["namespace"].Value, xmlnode.Attributes["entryfunction"].Value);
                                        }
                                        break;
                                    //外部网页
                                    default:
                                        // Any type other than 1, 2 or 3, for example "4", still
                                        // builds an entry marked undefined. It still gets the
                                        // Click handler below and raises SetPlugInEvent like the
                                        // other kinds.
                                        dllinfor=new DllInfo( Common.PlugInType.undefined, xmlnode.Attributes["code"].Value, xmlnode.InnerText.Trim(), xmlnode.Attributes["namespace"].Value, xmlnode.Attributes["entryfunction"].Value);
                                        break;
                                }
                                // The key is built from this Menu's id, matching the Name set in
                                // the try block, so tsmiSub_Click can find the entry. If id is
                                // missing, this line throws NullReferenceException. If the key is
                                // already in dic, from a repeated id or a second DllInfo node
                                // under one Menu, Add throws ArgumentException. Neither is caught.
                                dic.Add("Item" + xn.Attributes["id"].Value, dllinfor);
                                // The handler is attached only to items with a usable DllInfo
                                // node, so items without one never raise the plug-in event.
                                temptsmi.Click += new System.EventHandler(this.tsmiSub_Click);
                            }
                        }
                        break;
                    case "Items":
                        {
                            // Menu children become submenu items and SplitLine children become
                            // separators, in document order. A child with any other name is
                            // ignored.
                            foreach (XmlNode tmpNode in xmlnode.ChildNodes)
                            {
                                if (tmpNode.Name == "Menu")
                                {
                                    temptsmi = new ToolStripMenuItem();
                                    // Name and Text are set here without a try block, so a nested
                                    // Menu missing id or title throws NullReferenceException out
                                    // of LoadAllMenu. The recursive call then sets both again
                                    // inside its own try block.
                                    temptsmi.Name = "Item" + tmpNode.Attributes["id"].Value;
                                    temptsmi.Text = tmpNode.Attributes["title"].Value;

                                    // The child is attached to tsmi, the item this call was given,
                                    // not to temptsmi. Every sibling therefore lands in the same
                                    // dropdown, even though temptsmi now points at the newest
                                    // child.
                                    tsmi.DropDownItems.Add(temptsmi);
                                    // The recursion handles the child's own Icon, ShortCutKey,
                                    // DllInfo and Items nodes, so the nesting depth follows the
                                    // XML. The callee never assigns its tsmi parameter, so
                                    // temptsmi here still refers to this child after the call.
                                    AddMenuItem(ref temptsmi, tmpNode);
                                }
                                else if (tmpNode.Name == "SplitLine")
                                {
                                    //分割线
                                    tsmi.DropDownItems.Add(new ToolStripSeparator());
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// This is a working variable for AddMenuItem. Each DllInfo node overwrites it before the
        /// value is added to dic, so after loading it holds only the last one built.
        /// </summary>
        DllInfo dllinfor;
        /// <summary>
        /// 菜单事件绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSub_Click(object sender, EventArgs e)
        {
            // The clicked item's Name is the dictionary key; for XML id "12" it is "Item12", and
            // dic["Item12"] is passed on. A Name not in dic throws KeyNotFoundException.
            // SetPlugInEvent must have a subscriber, or the call throws NullReferenceException.
            string mytsmiKey = ((ToolStripMenuItem)sender).Name;
            SetPlugInEvent(dic[mytsmiKey]);
        }

        private void SetMenuPropoties(ToolStripMenuItem temptsmi)
        {
        }
        #endregion
    }
}
