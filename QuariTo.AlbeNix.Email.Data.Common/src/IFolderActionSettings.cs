using System;

using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Folder action settings: enabled flag, move, delete or deliver type, interval and optional
    /// folder id.
    /// </summary>
    public interface IFolderActionSettings
    {
        bool Enable { get; set; }

        FolderActionTypeEnum Type { get; set; }

        TimeSpanEx Interval { get; set; }

        int? FolderId { get; set; }
    }
}
