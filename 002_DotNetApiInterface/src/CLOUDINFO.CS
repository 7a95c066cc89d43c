using System;

namespace DotNetApiInterface
{
    public class CloudInfo
    {
        public string CloudLabel { get; protected set; }
        public UInt64 AvailableSpace { get; protected set; }
        public UInt64 UsedQuota { get; protected set; }
        public UInt64 CloudQuota { get; protected set; }
    }
}
