using System;
using System.Collections.Generic;
using DotNetApiInterface;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// File activities of one file (the same path, in any case) count as one recent item.
    /// </summary>
    public class RecentItemNameComparer : IEqualityComparer<AFileActivity>
    {
        public bool Equals(AFileActivity x, AFileActivity y)
        {
            return string.Equals(x?.FilePath, y?.FilePath, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(AFileActivity obj)
        {
            return obj?.FilePath == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.FilePath);
        }
    }
}
