using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    /// Error of the core: returned as a value (ErrorCode NoError means success) and thrown as an exception.
    public abstract class IGarrimexError : Exception
    {
        public GarrimexErrorCode ErrorCode { get; protected set; }
        public String ErrorString { get; protected set; }

        public Boolean IsError
        {
            get { return ErrorCode != GarrimexErrorCode.NoError; }
        }

        public override String Message
        {
            get { return ErrorString ?? ErrorCode.ToString(); }
        }
    }
}
