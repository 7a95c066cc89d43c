using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ISoftPathLengthLimitError : IPathLengthLimitError
    {
        Int32 OffendingLength { get; }
    }
}
