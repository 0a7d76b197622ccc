/*
 * Turns hotkey text into Keys flags, and reads or writes values in an XML configuration document,
 * where a section under the root "configuration" element holds either child elements matched by
 * their "name" or "key" attribute or a bare text value. The file-name overload of
 * GetConfigXmlValue loads the file and passes the document to the XmlDocument overload.
 * SetConfigXmlValue uses the same matching rules but only changes the document in memory. The rest
 * are enums for plug-in kinds and tab categories, and plain property holders for undo state,
 * folder paths, file types, two-level names and file name/size pairs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.DBCommon;
namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// Keeps no state: each method works only on its arguments, so calls need no set-up and can
    /// come in any order.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 将快捷键字符串解析为具体键值
        /// </summary>
        /// <param name="KeyStr"></param>
        /// <returns></returns>
        public static Keys GetHotKey(string KeyStr)
        {
            // Keys.None is the result for null or empty input and for any input whose parts cannot
            // all be converted.
            Keys keyValue=System.Windows.Forms.Keys.None;
            if (KeyStr != null && KeyStr != "")
            {
                try
                {
                    // Every part is used: "Ctrl+S" gives Control|S, and "Ctrl+Shift+S" gives
                    // Control|Shift|S. Spaces around '+' are passed on to the
                    // converter unchanged.
                    string[] keys=KeyStr.Split('+');
                    // Without '+' the whole string is one key name, e.g. "F5" converts to Keys.F5.
                    if(keys.Length == 1)
                    {
                        keyValue =(Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[0].ToString());
                    }else if(keys.Length > 1)
                    {
                        // The first two parts are ORed and the loop ORs in the rest, so the result
                        // is the OR of every part. For example, "Ctrl+Alt+Delete" gives
                        // Control|Alt|Delete.
                        Keys key1=(Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[0].ToString());
                        Keys key2 =(Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[1].ToString());
                        keyValue =key1|key2;
                        for (int i = 2; i < keys.Length; i++)
                        {
                            keyValue |= (Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(keys[i].ToString());
                        }
                    }
                }
                catch
                {
                    // Any part that fails to convert discards the parts already combined, so
                    // "Ctrl+Foo" returns Keys.None, not Keys.Control.
                    keyValue=Keys.None;
                }
            }
            return keyValue;
        }
        /// <summary>
        /// 从菜单配置文档权限xml点获取相应值
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string GetConfigXmlValue(XmlDocument xmlDoc, string section, string Key)
        {
            string value = "";
            // The section must exist as a direct child of the root "configuration" element.
            // Otherwise SelectSingleNode returns null and reading ChildNodes throws, because no
            // default is used for a missing section.
            System.Xml.XmlNodeList nodeList = xmlDoc.SelectSingleNode("configuration/" + section).ChildNodes;
            XmlElement xe;
            // Children are checked in document order, and the first match ends the search, so a
            // later duplicate entry is never read.
            foreach (XmlNode node in nodeList)
            {
                if (node.Name != "#whitespace" && node.Name != "#comment" && node.Name != "#text")   //whitespace为节点下空格，#comment为注释，#text为文本，如<add name='file' connectionString="cc:/11.pdf"/>中cc:/11.pdf
                {
                    xe = (XmlElement)node;
                    // A "name" match is tried before a "key" match on the same element. Both sides
                    // are lowercased, so Key "MainDb" matches name="maindb". For <add name="a"
                    // connectionString="x"/> the result is "x".
                    if (xe.GetAttribute("name").ToLower() == Key.ToLower())
                    {
                        value = xe.GetAttribute("connectionString");
                        break;
                    }
                    else if (xe.GetAttribute("key").ToLower() == Key.ToLower())
                    {
                        value = xe.GetAttribute("value");
                        break;
                    }
                }
                else if (node.Name == "#text")
                {
                    value = node.Value;
                    break;
                }
            }
            // The result stays empty when nothing in the section matches.
            return value;
        }
        /// <summary>
        /// 直接从指定的XML文件获取指定属性的value
        /// </summary>
        /// <param name="ConfigFileName"></param>
        /// <param name="section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string GetConfigXmlValue(string ConfigFileName, string section, string Key)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            // Whitespace between elements is kept as "#whitespace" nodes, which the lookup loop
            // skips by name.
            xmlDoc.PreserveWhitespace = true;
            // A missing or malformed file makes Load throw, and the exception reaches the caller.
            xmlDoc.Load(ConfigFileName);
            return GetConfigXmlValue(xmlDoc, section, Key);
        }
        /// <summary>
        /// 给配置文档权限xml文件添加值
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="section"></param>
        /// <param name="Key"></param>
        public static void SetConfigXmlValue(XmlDocument xmlDoc, string section, string Key, string Value)
        {
            // 获取指定的配置节
            System.Xml.XmlNodeList nodeList = xmlDoc.SelectSingleNode("configuration/" + section).ChildNodes;
            // Matching follows GetConfigXmlValue, so a value written here is found again by the
            // same Key. When nothing matches, no element is added and the document is left as it
            // was.
            XmlElement xe;
            // 遍历节点列表
            foreach (XmlNode node in nodeList)
            {
                if (node.Name != "#whitespace" && node.Name != "#comment" && node.Name != "#text")
                {
                    xe = (XmlElement)node;
                    if (xe.GetAttribute("name").ToLower() == Key.ToLower())
                    {
                        // SetAttribute adds the attribute if the element lacks it, so a name match
                        // always ends up with a connectionString.
                        xe.SetAttribute("connectionString", Value);
                        break;
                    }
                    else if (xe.GetAttribute("key").ToLower() == Key.ToLower())
                    {
                        xe.SetAttribute("value", Value);
                        break;
                    }
                }
                // 如果节点是文本节点
                else if (node.Name == "#text")
                {
                    // 直接设置节点的值
                    node.Value = Value;
                    // Only the in-memory document changes; the caller has to save xmlDoc for the
                    // new value to reach the file.
                    break;
                }
            }
        }


        /// <summary>
        /// COM函数类型
        /// </summary>
        public enum PlugInType
        {
            /// <summary>
            /// 未定义，异常返回
            /// </summary>
            undefined,
            /// <summary>
            /// 插件，内部Dll插件
            /// </summary>
            InternalDll,
            /// <summary>
            /// 外部插件Dll
            /// </summary>
            ExternalDll,
            /// <summary>
            /// 外部插件Exe
            /// </summary>
            ExternalExe
        }
        #region Tab方式打开的实体类
        /// <summary>
        /// The explicit numbers fix each member's integer value, so an int cast to TabType keeps
        /// the same meaning even if members are reordered.
        /// </summary>
        public enum TabType
        {
            /// <summary>
            /// 所有文件
            /// </summary>
            allfile = 0,
            /// <summary>
            /// 相同文件
            /// </summary>
            likefile = 1,
            /// <summary>
            /// 相似文件
            /// </summary>
            alikefile = 2,
            /// <summary>
            /// 临时文件
            /// </summary>
            tempfile = 3,
            /// <summary>
            /// 锁定文件
            /// </summary>
            lockfile = 4,
            /// <summary>
            /// 文件规划
            /// </summary>
            plan = 5,
            /// <summary>
            /// 近期打开文件
            /// </summary>
            near = 6,
            /// <summary>
            /// 垃圾文件
            /// </summary>
            recover = 7,
            /// <summary>
            /// 文件引入
            /// </summary>
            importfile = 8,
            /// <summary>
            /// 转到文件所在路径
            /// </summary>
            other = 9,

            /// <summary>
            /// 新建文件
            /// </summary>
            filenew = 10,
        }
        #endregion
    }
    /// <summary>
    /// 撤销重做类
    /// </summary>
    public class UndoElement
    {
        /// <summary>
        /// 对象的构造函数，不需要参数
        /// </summary>
        public UndoElement()
        {
        }

        #region 公有属性

        /// <summary>
        /// 获取或设置 光标位置
        /// </summary>
        protected int _selstart;
        /// <summary>
        /// The value is stored without any range check, so a negative caret position or a length
        /// beyond Text is kept as given. A subclass can override the property to add checks.
        /// </summary>
        public virtual int SelStart
        {
            get {
                return   _selstart; 
            }
            set
            {
                _selstart = value;
            }
        }

        /// <summary>
        /// 获取或设置 文本长度
        /// </summary>
        protected int _textlen;
        public virtual int TextLen
        {
            get {
                return   _textlen; 
            }
            set
            {
                _textlen = value;
            }
        }

        /// <summary>
        /// 获取或设置 文本
        /// </summary>
        protected string _text;
        public virtual string Text
        {
            get {
                return   _text; 
            }
            set
            {
                _text = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// 目录权限类
    /// </summary>
    public class FolderPathInfo 
	{
        /// <summary>
        /// 对象的构造函数，不需要参数
        /// </summary>
        public FolderPathInfo()
		{
		}





		#region 公有属性




		/// <summary>
		///  获取或设置 目录权限编号
		/// </summary>
        protected int _id;
        /// <summary>
        /// Plain storage with no validation; 0 is the value of a new object until it is set.
        /// </summary>
        public virtual int id
		{
			get {
				    return   _id; 
			}
			set
			{
				  _id = value;
			}
		}

		/// <summary>
		///  获取或设置 目录路径（可写如@"c:\a\b;d:\c"多路径）
		/// </summary>
        protected string _folderPath;
        /// <summary>
        /// The whole string is stored as given; this property does not split the ';'-separated
        /// paths, so callers do that themselves.
        /// </summary>
        public virtual string folderPath
		{
			get {
				    return   _folderPath; 
			}
			set
			{
				  _folderPath = value;
			}
		}




		#endregion
 

	}

    /// <summary>
    /// 文件类型
    /// </summary>
    public class FileTypeInfo
    {
        /// <summary>
        /// 对象的构造函数，不需要参数
        /// </summary>
        public FileTypeInfo()
        {
        }





        #region 公有属性




        /// <summary>
        ///  获取或设置 文件类型
        /// </summary>
        protected string _filetype;
        /// <summary>
        /// The type is kept as free text, so its format, such as whether an extension includes the
        /// dot, is up to the caller.
        /// </summary>
        public virtual string filetype
        {
            get
            {
                return _filetype;
            }
            set
            {
                _filetype = value;
            }
        }

        /// <summary>
        ///  获取或设置 备注
        /// </summary>
        protected string _remark;
        public virtual string remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }




        #endregion
    }
    /// <summary>
    /// 用于获取文件2级名称的实体
    /// </summary>
    public class FileTwoName
    {
        /// <summary>
        /// 对象的构造函数，不需要参数
        /// </summary>
        public FileTwoName()
        {
        }





        #region 公有属性




        /// <summary>
        ///  获取或设置 1级名称
        /// </summary>
        protected string _onename;
        /// <summary>
        /// onename and twoname are separate fields, and nothing here keeps them in step.
        /// </summary>
        public virtual string onename
        {
            get {
                    return   _onename; 
            }
            set
            {
                  _onename = value;
            }
        }

        /// <summary>
        ///  获取或设置 2级名称
        /// </summary>
        protected string _twoname;
        public virtual string twoname
        {
            get {
                    return   _twoname; 
            }
            set
            {
                  _twoname = value;
            }
        }




        #endregion
	}

    /// <summary>
    /// 用于获取文件名与文件大小的实体
    /// </summary>
    public class FileNameSize
    {
        /// <summary>
        /// 对象的构造函数，不需要参数
        /// </summary>
        public FileNameSize()
        {
        }



        #region 公有属性




        /// <summary>
        ///  获取或设置 文件目录
        /// </summary>
        protected string _path;
        /// <summary>
        /// Stored apart from filenamesize, and the two are not joined here.
        /// </summary>
        public virtual string path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        ///  获取或设置 文件名称
        /// </summary>
        protected string _filenamesize;
        /// <summary>
        /// One string field despite the name; nothing here splits it into a name and a size.
        /// </summary>
        public virtual string filenamesize
        {
            get
            {
                return _filenamesize;
            }
            set
            {
                _filenamesize = value;
            }
        }


        #endregion
    }
}
