using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ICacheFullError : IGarrimexError
    {
        String CachePath { get; }
        UInt64 CacheQuota { get; }
    }
}
