using System;

namespace WinGuiV4.Utilities.Dummies
{
    /// <summary>
    /// Shared random numbers (ids of ad hoc states that are not tracked)
    /// </summary>
    public static class R
    {
        private static readonly Random random = new Random();

        public static int Next(int minValue, int maxValue)
        {
            lock (random)
                return random.Next(minValue, maxValue);
        }
    }
}
