using System;

namespace DotNetApiInterface
{
    [Flags]
    public enum StackTraceInterest : int
    {
        None = 0,
        ProgressProvider = 1,
        Other = 2,
        All = 3,
        SaveToFile = 128,
    }
}
