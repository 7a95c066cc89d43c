using System;

namespace DotNetApiInterface
{
    public interface IShare
    {
        String FileRelPath { get; }
        ulong ShareSize { get; }
        DateTime TimeStamp { get; }
        DateTime Expiry { get; }
        Int32 ValidityCount { get; }
        Int32 ValidityUsed { get; }
    }
}
