using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class AGarrimexError : IGarrimexError
    {
        public Boolean TryCondition { get; protected set; }

        public AGarrimexError(GarrimexErrorCode errorCode, Boolean tryCondition = false)
        {
            ErrorCode = errorCode;
            TryCondition = tryCondition;
        }
    }
}
