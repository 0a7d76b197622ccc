/*
 * Static helpers for hot keys and XML config values, plus two enums. GetHotKey turns a
 * "+"-separated key string into one combined Keys value using the Keys type converter. The config
 * helpers look in a named section under the "configuration" root and find a child element by its
 * "name" or "key" attribute, ignoring case. The file-name overload of GetConfigXmlValue loads the
 * document and hands it to the XmlDocument overload. SetConfigXmlValue changes only the in-memory
 * document, so the caller has to save it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace SOLRIFEN.MainLogin
{
    public static class Common
    {
        /// <summary>
        /// 把控键的字串转成相应的热机键
        /// </summary>
        /// <param name="KeyStr">控键字串</param>
        /// <returns></returns>
        public static Keys GetHotKey(string KeyStr)
        {
            // Keys.None is the result for a null or empty string and for any string that fails to
            // convert.
            Keys tmpkey = System.Windows.Forms.Keys.None;
            if (KeyStr != null && KeyStr != "")
            {
                // ConvertFromString throws on a part it cannot parse, and the catch then returns
                // Keys.None for the whole string, so one bad part discards all of them.
                try
                {
                    // All "+" parts are combined. For example, "Control+Shift+F5" gives
                    // Control | Shift | F5.
                    string[] keys = KeyStr.Split(new char[] { '+' });
                    if (keys.Length == 1)
                    {
                        // A single part converts directly. For example, "F5" gives Keys.F5.
                        tmpkey = (Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[0].ToString());
                    }
                    else if (keys.Length > 1)
                    {
                        Keys key1 = (Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[0].ToString());
                        Keys key2 = (Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[1].ToString());
                        tmpkey = key1 | key2;
                        // Parts from the third one on are OR-ed in, so the result is the same as
                        // OR-ing every part in order.
                        for (int i = 2; i < keys.Length; i++)
                            tmpkey |= (Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[i].ToString());
                    }
                }
                catch
                {
                    tmpkey = System.Windows.Forms.Keys.None;
                }
            }
            return tmpkey;
        }
        /// <summary>
        /// Returns "" when nothing matches. Child nodes are checked in document order and the first
        /// match wins. On each element, "name" is tested before "key", so an element whose name
        /// matches returns its connectionString attribute even if it also has a key.
        /// </summary>
        public static string GetConfigXmlValue(XmlDocument xmlDoc, string section, string Key)
        {
            string tmpstr = "";
            // The section is a path relative to the document root. For example, section
            // "appSettings" selects "configuration/appSettings".
            XmlNodeList NodeAll = xmlDoc.SelectSingleNode("configuration/" + section).ChildNodes;
            XmlElement SubXEL;
            foreach (XmlNode XN in NodeAll)
            {
                // Whitespace, comment and text nodes are filtered out here, so the XmlElement cast
                // below only sees the remaining nodes.
                if (XN.Name != "#whitespace" && XN.Name != "#comment" && XN.Name != "#text")
                {
                    SubXEL = (XmlElement)XN;
                    // Both sides are lowered, so Key "dbcontext" matches name="DbContext".
                    if (SubXEL.GetAttribute("name").ToLower() == Key.ToLower())
                    {
                        tmpstr = SubXEL.GetAttribute("connectionString");
                        break;
                    }
                    if (SubXEL.GetAttribute("key").ToLower() == Key.ToLower())
                    {
                        tmpstr = SubXEL.GetAttribute("value");
                        break;
                    }
                }
                else if (XN.Name == "#text")
                {
                    // A section whose content is plain text returns that text whatever Key is.
                    // This lets a caller read a section like a single value.
                    tmpstr = XN.Value;
                    break;
                }
            }

            return tmpstr;
        }

        public static string GetConfigXmlValue(string ConfigFileName, string section, string Key)
        {
            // XmlResolver is null, so no external resources are resolved while loading.
            // PreserveWhitespace keeps whitespace nodes, which the lookup skips by name. A
            // relative file name resolves against the current directory.
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.Load(ConfigFileName);
            return GetConfigXmlValue(xmlDoc, section, Key);
        }
        /// <summary>
        /// Uses the same matching as GetConfigXmlValue and updates only the first match. When
        /// nothing matches, no element is added and nothing is reported.
        /// </summary>
        public static void SetConfigXmlValue(XmlDocument xmlDoc, string section, string Key, string Value)
        {
            XmlNodeList NodeAll = xmlDoc.SelectSingleNode("configuration/" + section).ChildNodes;
            XmlElement SubXEL;
            foreach (XmlNode XN in NodeAll)
            {
                if (XN.Name != "#whitespace" && XN.Name != "#comment" && XN.Name != "#text")
                {
                    SubXEL = (XmlElement)XN;
                    if (SubXEL.GetAttribute("name").ToLower() == Key.ToLower())
                    {
                        SubXEL.SetAttribute("connectionString", Value);
                        break;
                    }
                    if (SubXEL.GetAttribute("key").ToLower() == Key.ToLower())
                    {
                        SubXEL.SetAttribute("value", Value);
                        break;
                    }
                }
                else if (XN.Name == "#text")
                {
                    // A plain-text section has its whole text replaced by Value.
                    XN.Value = Value;
                    break;
                }
            }
        }

        public enum PlugInType
        {
            undefined,
            InternalDll,
            ExternalDll,
            ExternalExe
        }
        #region TabType（Tab类型）
        /// <summary>
        /// Each member has an explicit number, so a member keeps its value even if the members are
        /// reordered.
        /// </summary>
        public enum TabType
        {
            /// <summary>
            /// 所有文档
            /// </summary>
            allfile = 0,
            /// <summary>
            /// 相似文档
            /// </summary>
            likefile = 1,
            /// <summary>
            /// 本人文档
            /// </summary>
            alikefile = 2,
            /// <summary>
            /// 临时文件
            /// </summary>
            tempfile = 3,
            /// <summary>
            /// 文件锁定
            /// </summary>
            lockfile = 4,
            /// <summary>
            /// 计划管理
            /// </summary>
            plan = 5,
            /// <summary>
            /// 周正提醒
            /// </summary>
            near = 6,
            /// <summary>
            /// 恶意删除的文件
            /// </summary>
            recover = 7,
            /// <summary>
            /// 导入的文件
            /// </summary>
            importfile = 8,
            /// <summary>
            /// 其他文件
            /// </summary>
            other = 9,
            /// <summary>
            /// 新建文档
            /// </summary>
            filenew = 10
        }
        #endregion;
    }
}
