using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface IPathLengthLimitError : IGarrimexError
    {
        Int32 LimitingLength { get; }
    }
}
