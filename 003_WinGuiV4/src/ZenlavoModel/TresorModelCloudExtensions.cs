using System;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The cloud side of a tresor for one job (RmsModel downloads a protected file through it): the tresor's
    /// CloudBrowserOperations for the time of the call.
    /// </summary>
    internal static class TresorModelCloudExtensions
    {
        public static void UseCloudBrowserOperations(this TresorModel tresor, Action<CloudBrowserOperations> use)
        {
            var operations = new CloudBrowserOperations(tresor, tresor.CurrentUser);
            try
            {
                use(operations);
            }
            finally
            {
                operations.DestroyAsync().Wait();
            }
        }
    }
}
