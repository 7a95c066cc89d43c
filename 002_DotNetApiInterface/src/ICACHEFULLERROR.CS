using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class ICacheFullError : IGarrimexError
    {
        public abstract String CachePath { get; }
        public abstract UInt64 CacheQuota { get; }
    }
}
