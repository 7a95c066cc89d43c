using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class ISoftPathLengthLimitError : IPathLengthLimitError
    {
        public abstract Int32 OffendingLength { get; }
    }
}
