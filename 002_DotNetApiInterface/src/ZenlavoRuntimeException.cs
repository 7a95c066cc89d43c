using System;

namespace DotNetApiInterface
{
    /// The core's error thrown as an exception: by a call whose return value carries no error
    /// (e.g. IAuthHandlerTransactions.GetCloudInfo).
    public class ZenlavoRuntimeException : AGarrimexError
    {
        public ZenlavoRuntimeException(IGarrimexError error) : base(error.ErrorCode, (error as AGarrimexError)?.TryCondition ?? false)
        {
            ErrorString = error.ErrorString;
        }
    }
}
