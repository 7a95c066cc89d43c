using System;

namespace DotNetApiInterface
{
    public abstract class ATaskTimeLimitExceededError : IGarrimexError
    {
        public TimeSpan Timelimit { get; protected set; }
    }
}
