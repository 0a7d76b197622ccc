using System.Xml;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// Every method here catches all exceptions and returns null, "" or nothing instead, so
    /// failures never reach the caller.
    /// </summary>
    public class XmlFiles : XmlDocument
    {
        /// <summary>
        /// xml路径
        /// </summary>
        private string _xmlFileName;

        /// <summary>
        /// 属性xml路径
        /// </summary>
        public string XmlFileName
        {
            get
            {
                return _xmlFileName;
            }

            set
            {
                _xmlFileName = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="xmlFile">xml文件的相对/绝对路径</param>
        public XmlFiles(string xmlFile)
        {
            // A failed load is swallowed. The object then stays an empty document with XmlFileName
            // still set, and later lookups return null or "".
            try
            {
                XmlFileName = xmlFile;
                //不解析外部实体
                XmlResolver = null;
                //装入xml
                Load(xmlFile);
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="xPath">路径</param>
        /// <returns>XmlNode</returns>
        public XmlNode FindNode(string xPath)
        {
            try
            {
                XmlNode Xmlnode = SelectSingleNode(xPath);//xPath XPath路径 SingleNode唯一节点
                return Xmlnode;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 获得指定节点值
        /// </summary>
        /// <param name="xPath">路径,注:判断是否存在:key/childkey</param>
        /// <returns>string</returns>
        public string GetNodeValue(string xPath)
        {
            try
            {
                // A missing node and an invalid XPath both yield "", so callers cannot tell an
                // absent node from one with empty text.
                XmlNode Xmlnode = SelectSingleNode(xPath);//xPath XPath路径 SingleNode唯一节点
                if (Xmlnode == null)//如果没有该节点返回""
                {
                    return "";
                }
                return Xmlnode.InnerText;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 取到节点数据,将XmlNode节点填充到Xml结构文档中
        /// </summary>
        /// <param name="xPath">路径</param>
        /// <returns>XmlNodeList</returns>
        public XmlNodeList GetNodeList(string xPath)
        {
            try
            {
                // A missing node makes SelectSingleNode return null, so reading ChildNodes throws
                // and the catch returns null.
                XmlNodeList Xmlnodelist = SelectSingleNode(xPath).ChildNodes;//字节点列表
                return Xmlnodelist;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 删除一个节点,和所有子节点
        /// </summary>
        /// <param name="oldXmlNode">节点</param>
        public void RemoveNode(XmlNode oldXmlNode)
        {
            try
            {
                // The node is removed from its own parent, so nested nodes can be removed too.
                // Any exception is swallowed here.
                if (HasChildNodes)
                {
                    oldXmlNode.ParentNode.RemoveChild(oldXmlNode);
                }
            }
            catch
            {

            }
        }
    }
}
