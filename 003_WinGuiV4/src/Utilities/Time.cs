using System;

namespace WinGuiV4.Utilities.Timed
{
    /// <summary>
    /// The millisecond clock that the timed tasks and the guards measure with.
    /// </summary>
    public static class Time
    {
        public static int GetTime()
        {
            return Environment.TickCount;
        }
    }
}
