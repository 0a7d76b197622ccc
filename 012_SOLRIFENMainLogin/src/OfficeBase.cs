namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// Office文档操作接口
    /// </summary>
    public interface OfficeBase
    {
        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="handleId">宿主窗体句柄</param>
        /// <param name="ReadOnly">是否只读</param>
        void LoadFile(string fileName, int handleId, bool ReadOnly);

        /// <summary>
        /// 宿主窗体大小改变
        /// </summary>
        /// <param name="handleId">宿主窗体句柄</param>
        void OnResize(int handleId);

        /// <summary>
        /// 关闭文档
        /// </summary>
        void Close();

        /// <summary>
        /// 保存文档
        /// </summary>
        void Save();
    }
}
