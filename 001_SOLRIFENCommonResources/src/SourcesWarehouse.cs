/*
 * Reads strings and bitmaps by name from the static non-public properties of LanguageResource and
 * ImageResource through reflection, and applies them to a Windows Forms control tree. A control or
 * tool-strip item opts in through its Tag, which holds either a text key or a text key and a
 * picture key joined by a bar. BindLanguageToForm starts a recursive walk in DoCheck, which calls
 * a CheckSonError overload for each node. Those overloads fetch values with GetStringSources and
 * GetPictureSources and write them with SetObjectProperty. A failed lookup gives null or an empty
 * string, and SetObjectProperty then writes nothing, so a missing key leaves the designer's value
 * in place.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SOLRIFEN.Common.Resources
{

    /// <summary>
    /// Selects which resource class a picture lookup reads.
    /// </summary>
    public enum SourceType
    {
        MultiLanguage = 1,
        Common = 2
    }

    /// <summary>
    /// Every member but GetStringSource is static, and the class has no fields, so calls share no
    /// state and can run in any order.
    /// </summary>
    public class SourcesWarehouse
    {

        /// <summary>
        /// 从图片资源中取得需要的图片。
        /// </summary>
        /// <param name="sourceKey">图片KEY</param>
        /// <param name="sourceType">资源类别</param>
        /// <returns>图片对象。</returns>
        public static Bitmap GetPictureSources(string sourceKey, SourceType sourceType)
        {
            try
            {
                Type objType = null;
                // Any value other than MultiLanguage selects ImageResource; for example,
                // (SourceType)0 reads ImageResource just as Common does.
                if (sourceType == SourceType.MultiLanguage)
                {
                    objType = typeof(SOLRIFEN.Common.Resources.LanguageResource);
                }
                else
                {
                    objType = typeof(SOLRIFEN.Common.Resources.ImageResource);
                }
                // The target is null, so only a static property can be read. A missing key, an
                // instance property or a value that is not a Bitmap throws, and the catch turns
                // that into null, just as a property holding null does.
                return (System.Drawing.Bitmap)objType.InvokeMember(sourceKey, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 从资源文件中取得需要的图片。
        /// </summary>
        /// <param name="sourceKey">图片KEY</param>
        /// <returns>图片对象。</returns>
        public static Bitmap GetPictureSources(string sourceKey)
        {
            try
            {
                Type objType = null;
                // Gives the same result as the two-argument overload called with
                // SourceType.Common.
                objType = typeof(SOLRIFEN.Common.Resources.ImageResource);

                return (System.Drawing.Bitmap)objType.InvokeMember(sourceKey, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 得到图片集合
        /// </summary>
        /// <param name="QueryKey">图片KEY前缀</param>
        /// <param name="sourceType">资源类别</param>
        /// <returns>图片集合。</returns>
        public static Hashtable GetPictureSourcesSet(string QueryKey, SourceType sourceType)
        {
            try
            {
                Type objType = null;
                if (sourceType == SourceType.MultiLanguage)
                {
                    objType = typeof(SOLRIFEN.Common.Resources.LanguageResource);
                }
                else
                {
                    objType = typeof(SOLRIFEN.Common.Resources.ImageResource);
                }

                Hashtable hashtable = new Hashtable();
                // A null QueryKey throws here, and the method returns null; an empty QueryKey
                // matches every property with a non-empty name.
                int QueryKeyLength = QueryKey.Length;

                // Only non-public properties are listed, which matches the NonPublic reads that
                // GetPictureSources uses.
                PropertyInfo[] prolist = objType.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty);


                foreach (PropertyInfo proinfo in prolist)
                {
                    // The name must be strictly longer than the prefix, so a property named
                    // exactly QueryKey is left out. For example, "SOLRIFEN_Main_ts" picks up
                    // "SOLRIFEN_Main_tsExit" but not a property named "SOLRIFEN_Main_ts" itself.
                    if (proinfo.Name.Length > QueryKeyLength && proinfo.Name.Substring(0, QueryKeyLength) == QueryKey)
                    {


                        // The loop sits inside the try, so a single matched property that is not a
                        // Bitmap makes the cast throw, and the whole call returns null rather than
                        // a partial table.
                        Bitmap obj = (System.Drawing.Bitmap)objType.InvokeMember(proinfo.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);

                        hashtable.Add(proinfo.Name, obj);

                    }
                }

                return hashtable;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the same prefix search as the overload above, fixed to ImageResource.
        /// </summary>
        public static Hashtable GetPictureSourcesSet(string QueryKey)
        {
            try
            {
                Type objType = null;
                objType = typeof(SOLRIFEN.Common.Resources.ImageResource);

                Hashtable hashtable = new Hashtable();
                int QueryKeyLength = QueryKey.Length;

                PropertyInfo[] prolist = objType.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty);


                foreach (PropertyInfo proinfo in prolist)
                {
                    if (proinfo.Name.Length > QueryKeyLength && proinfo.Name.Substring(0, QueryKeyLength) == QueryKey)
                    {
                        Bitmap obj = (System.Drawing.Bitmap)objType.InvokeMember(proinfo.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);

                        hashtable.Add(proinfo.Name, obj);

                    }
                }

                return hashtable;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// 将对象绑定到指定窗体。
        /// </summary>
        /// <param name="objForm">指定窗体。</param>
        public static void BindLanguageToForm(Form objForm)
        {
            try
            {
                // Any exception from the walk is swallowed, so a failure part way through leaves
                // the controls visited so far updated and the rest untouched.
                DoCheck(objForm);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 对指定控件的字符串以及背景图象进行赋值。
        /// </summary>
        /// <param name="pnl">指定控件。</param>
        public static void DoCheck(Control pnl)
        {
            // The node itself is handled before its children, so the Tag of a form or a tab page
            // is applied as well.
            CheckSonError(pnl);
            foreach (Control ctrl in pnl.Controls)
            {
                // Each tab page is walked as a container in its own right.
                if (ctrl is TabControl)
                {
                    foreach (TabPage objTep in ((TabControl)ctrl).TabPages)
                    {
                        DoCheck(objTep);
                    }
                }
                else if (ctrl.HasChildren)
                {
                    DoCheck(ctrl);
                }
                else
                {
                    // MenuStrip derives from ToolStrip, so it must be tested first; otherwise its
                    // drop-downs would never be walked.
                    if (ctrl is MenuStrip)
                    {
                        foreach (ToolStripMenuItem objItem in ((MenuStrip)ctrl).Items)
                        {
                            // Overloads are picked by static type. A top-level menu item goes to
                            // the ToolStripMenuItem overload and gets BackgroundImage, while each
                            // first-level drop-down entry is typed ToolStripItem and gets Image.
                            CheckSonError(objItem);
                            foreach (ToolStripItem objItemDrop in objItem.DropDownItems)
                            {
                                CheckSonError(objItemDrop);
                                if (objItemDrop is ToolStripMenuItem)
                                {
                                    // Levels below the first drop-down are walked by
                                    // SetMenuStripLanguageValue.
                                    SetMenuStripLanguageValue((ToolStripMenuItem)objItemDrop);
                                }
                            }
                        }
                    }
                    else if (ctrl is ToolStrip)
                    {
                        // Items of a plain ToolStrip are handled one level deep, and their
                        // drop-downs are not walked.
                        foreach (ToolStripItem objIP in ((ToolStrip)ctrl).Items)
                        {
                            CheckSonError(objIP);
                        }
                    }
                    else
                    {
                        CheckSonError(ctrl);
                    }
                }
            }

        }

        /// <summary>
        /// Recurses through every drop-down level below the first. Entries typed ToolStripMenuItem
        /// reach the overload that sets BackgroundImage, and other entries get Image.
        /// </summary>
        private static void SetMenuStripLanguageValue(ToolStripMenuItem ctrl)
        {
            // Nested drop-down entries that are not ToolStripMenuItem get their tag applied and are not walked further.
            foreach (ToolStripItem objItem in ctrl.DropDownItems)
            {
                ToolStripMenuItem objItemDrop = objItem as ToolStripMenuItem;
                if (objItemDrop == null)
                {
                    CheckSonError(objItem);
                    continue;
                }
                CheckSonError(objItemDrop);
                if (objItemDrop.DropDownItems != null && objItemDrop.DropDownItems.Count > 0)
                {
                    SetMenuStripLanguageValue(objItemDrop);
                }
            }
        }

        //控件判断。
        private static void CheckSonError(ToolStripItem ctrl)
        {
            // Items without a Tag are left as they are.
            if (ctrl.Tag != null)
            {
                // The bar must come after at least one character. A tag that starts with "|" is
                // treated as a single text key. For example, "Title_Key|SOLRIFEN_Image_Add" splits into
                // the text key "Title_Key" and the picture key "SOLRIFEN_Image_Add".
                if (ctrl.Tag.ToString().IndexOf("|") > 0)
                {
                    string tag = ctrl.Tag.ToString();
                    string TagLanguage = tag.Substring(0, tag.IndexOf("|"));
                    // Everything after the first bar becomes the picture key, so the tag "A|B|C"
                    // gives the picture key "B|C".
                    string TagPicture = tag.Substring(tag.IndexOf("|") + 1);

                    // GetStringSources returns an empty string for a missing key, and
                    // SetObjectProperty skips it, so the item keeps its current text.
                    object[] objValue = new object[] { GetStringSources(TagLanguage) };
                    SetObjectProperty(ctrl, "Text", objValue);

                    //优先绑定MultiLanguage的图片。
                    objValue = new object[] { GetPictureSources(TagPicture, SourceType.MultiLanguage) };
                    // A Bitmap's ToString is never empty, so this test only filters out null. The
                    // MultiLanguage image wins, and ImageResource is read only when MultiLanguage
                    // gives nothing.
                    if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                        SetObjectProperty(ctrl, "Image", objValue);
                    else
                    {
                        //这里开始绑定一般的图片资源。
                        objValue = new object[] { GetPictureSources(TagPicture, SourceType.Common) };
                        if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                            SetObjectProperty(ctrl, "Image", objValue);
                    }
                }
                else
                {

                    // With no bar the tag is only a text key, and unlike the Control overload this
                    // one looks up no picture.
                    object[] objValue = new object[] { GetStringSources(ctrl.Tag.ToString()) };
                    SetObjectProperty(ctrl, "Text", objValue);
                }
            }
        }

        /// <summary>
        /// Follows the same tag rules as the ToolStripItem overload, but the picture goes to
        /// BackgroundImage instead of Image.
        /// </summary>
        private static void CheckSonError(ToolStripMenuItem ctrl)
        {
            if (ctrl.Tag != null)
            {
                if (ctrl.Tag.ToString().IndexOf("|") > 0)
                {
                    string tag = ctrl.Tag.ToString();
                    string TagLanguage = tag.Substring(0, tag.IndexOf("|"));
                    string TagPicture = tag.Substring(tag.IndexOf("|") + 1);

                    object[] objValue = new object[] { GetStringSources(TagLanguage) };
                    SetObjectProperty(ctrl, "Text", objValue);

                    //优先绑定MultiLanguage的图片。
                    objValue = new object[] { GetPictureSources(TagPicture, SourceType.MultiLanguage) };
                    if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                        SetObjectProperty(ctrl, "BackgroundImage", objValue);
                    else
                    {
                        //这里开始绑定一般的图片资源。
                        objValue = new object[] { GetPictureSources(TagPicture, SourceType.Common) };
                        if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                            SetObjectProperty(ctrl, "BackgroundImage", objValue);
                    }
                }
                else
                {

                    object[] objValue = new object[] { GetStringSources(ctrl.Tag.ToString()) };
                    SetObjectProperty(ctrl, "Text", objValue);
                }
            }
        }

        /// <summary>
        /// Applies the same tag rules to ordinary controls, with BackgroundImage as the picture
        /// target.
        /// </summary>
        private static void CheckSonError(Control ctrl)
        {
            if (ctrl.Tag != null)
            {
                if (ctrl.Tag.ToString().IndexOf("|") > 0)
                {
                    string tag = ctrl.Tag.ToString();
                    string TagLanguage = tag.Substring(0, tag.IndexOf("|"));
                    string TagPicture = tag.Substring(tag.IndexOf("|") + 1);
                    object[] objValue = new object[] { GetStringSources(TagLanguage) };
                    SetObjectProperty(ctrl, "Text", objValue);

                    //优先绑定MultiLanguage的图片。
                    objValue = new object[] { GetPictureSources(TagPicture, SourceType.MultiLanguage) };
                    if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                        SetObjectProperty(ctrl, "BackgroundImage", objValue);
                    else
                    {
                        //这里开始绑定一般的图片资源。
                        objValue = new object[] { GetPictureSources(TagPicture, SourceType.Common) };
                        if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                            SetObjectProperty(ctrl, "BackgroundImage", objValue);
                    }
                }
                else
                {

                    object[] objValue = new object[] { GetStringSources(ctrl.Tag.ToString()) };
                    SetObjectProperty(ctrl, "Text", objValue);

                    // The same text is also offered as ToolTipText. On a control without that
                    // property the reflective set throws, and SetObjectProperty swallows the
                    // exception.
                    SetObjectProperty(ctrl, "ToolTipText", objValue);

                    //优先绑定MultiLanguage的图片。
                    objValue = new object[] { GetPictureSources(ctrl.Tag.ToString(), SourceType.MultiLanguage) };
                    if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                        SetObjectProperty(ctrl, "BackgroundImage", objValue);
                    else
                    {
                        //这里开始绑定一般的图片资源。
                        objValue = new object[] { GetPictureSources(ctrl.Tag.ToString(), SourceType.Common) };
                        if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                            SetObjectProperty(ctrl, "BackgroundImage", objValue);
                    }
                }
            }
        }

        private static void SetObjectProperty(object obj, string propertyName, object[] objValue)
        {
            try
            {
                // Null and blank values are not written, so a failed lookup never clears an
                // existing property, and a set that throws is ignored.
                if (objValue[0] != null && objValue[0].ToString().Trim() != "")
                    obj.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, obj, objValue);

            }
            catch
            {
            }
        }

        public static string GetStringSources(string sourceKey)
        {
            try
            {
                Type objType = null;
                objType = typeof(SOLRIFEN.Common.Resources.LanguageResource);
                // The target is null, so only a static property can be read. A missing key or a
                // value that is not a string throws, and the catch returns an empty string.
                String xx = (String)objType.InvokeMember(sourceKey, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);
                // Callers get an empty string rather than null in every case.
                if (xx == null)
                    xx = "";
                return xx;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Instance counterpart of GetStringSources, with the same lookup and the same empty-string
        /// results.
        /// </summary>
        public string GetStringSource(string sourceKey)
        {
            try
            {
                Type objType = null;
                objType = typeof(SOLRIFEN.Common.Resources.LanguageResource);
                String xx = (String)objType.InvokeMember(sourceKey, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);
                if (xx == null)
                    xx = "";
                return xx;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
