/*
 * Plain data holders with no logic or validation. Each keeps protected fields behind virtual
 * get/set properties, so derived classes can override access. UndoElement holds a selection start,
 * a text length and a text. The other classes each pair two values: a folder path with an integer
 * id, a file type with a remark, onename with twoname, and a path with filenamesize. Until they
 * are set, strings are null and integers are 0.
 */
namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// Undo处理 数据对象
    /// 窗口关闭时候，首先将text框中数据保存到文件（保存undo数据对象文件.tmp）
    /// 窗口打开，如果/save/*.tmp文件存在，首先装载数据到undo中，然后再载入text数据
    /// 存储实体类
    /// </summary>	
    public class UndoElement
    {
        /// <summary>
        /// The three fields are set on their own; nothing keeps _textlen equal to _text.Length, so
        /// callers must keep them consistent.
        /// </summary>
        protected int _selstart;
        protected int _textlen;
        protected string _text;
        public UndoElement()
        {
        }
        public virtual int SelStart
        {
            get
            {
                return _selstart;
            }
            set
            {
                _selstart = value;
            }
        }
        public virtual int TextLen
        {
            get
            {
                return _textlen;
            }
            set
            {
                _textlen = value;
            }
        }
        public virtual string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
    }
    /// <summary>
    /// 工作目录名称表
    /// </summary>	
    public class FolderPathInfo
    {
        /// <summary>
        /// _id and _folderPath are independent, and the class does not check that ids are unique.
        /// </summary>
        protected string _folderPath;
        protected int _id;
        public FolderPathInfo()
        {
        }
        public virtual int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public virtual string folderPath
        {
            get
            {
                return _folderPath;
            }
            set
            {
                _folderPath = value;
            }
        }
    }
    /// <summary>
    ///文件关联
    ///存储实体类
    /// </summary>	
    public class FileTypeInfo
    {
        /// <summary>
        /// Both values are free strings; this class does not normalise the file type (case, leading
        /// dot).
        /// </summary>
        protected string _filetype;
        protected string _remark;
        public FileTypeInfo()
        {
        }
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
    }
    /// <summary>
    ///文件关联
    ///存储实体类
    /// </summary>	
    public class FileTwoName
    {
        /// <summary>
        /// The two names are stored as given, with no link or check between them.
        /// </summary>
        protected string _onename;
        protected string _twoname;
        public FileTwoName()
        {
        }
        public virtual string onename
        {
            get
            {
                return _onename;
            }
            set
            {
                _onename = value;
            }
        }
        public virtual string twoname
        {
            get
            {
                return _twoname;
            }
            set
            {
                _twoname = value;
            }
        }
    }
    /// <summary>
    /// 文档名称和文档大小
    /// </summary>	
    public class FileNameSize
    {
        protected string _path;
        /// <summary>
        /// The size is kept as a string, so any number formatting or parsing is left to whoever
        /// sets or reads it.
        /// </summary>
        protected string _filenamesize;
        public FileNameSize()
        {
        }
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
    }
}
