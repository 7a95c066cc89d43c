using System;

namespace DotNetApiInterface
{
        public interface IITresorTransactionsRemoteOperationTimedOut : IGarrimexError
    {
        Int32 RemoteOperationTimedOutStatusCode { get; }
        Int32 RemoteOperationTimedOutSubStatusCode { get; }
    }
}
