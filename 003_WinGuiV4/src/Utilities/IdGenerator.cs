using System.Threading;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Unique ids within the process (ids of the ad hoc upload and download states)
    /// </summary>
    public static class IdGenerator
    {
        private static int lastId;

        public static int GenerateId()
        {
            return Interlocked.Increment(ref lastId);
        }
    }
}
