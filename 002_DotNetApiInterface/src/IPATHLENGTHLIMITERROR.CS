using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class IPathLengthLimitError : IGarrimexError
    {
        public abstract Int32 LimitingLength { get; }
    }
}
