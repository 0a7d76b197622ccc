/*
 * Defines the drag-and-drop kinds; members take default values 0 to 8 in order, with None last.
 */
namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 拖放类型
    /// </summary>
    public enum DragType
    {
        TcFolderItem,
        AllFileItem,
        LockFileItem,
        ImportItem,
        AlikeItem,
        LikeItem,
        NotLikeItem,
        FileItem,
        None,
    }

    
}
