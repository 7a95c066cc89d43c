using System.Collections.Concurrent;
using DotNetApiInterface;

namespace WinGuiV4.Windows
{
    public partial class CloudBrowser
    {
        /// <summary>
        /// Tresors whose cloud browser must wait before it opens (while their selective sync is being set up)
        /// </summary>
        public static readonly ConcurrentDictionary<IRuntimeId, bool> selectivLoadingReadyTresors = new ConcurrentDictionary<IRuntimeId, bool>();
    }
}
