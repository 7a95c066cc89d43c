using System;

namespace DotNetApiInterface
{
        public abstract class IITresorTransactionsRemoteOperationTimedOut : IGarrimexError
    {
        public abstract Int32 RemoteOperationTimedOutStatusCode { get; }
        public abstract Int32 RemoteOperationTimedOutSubStatusCode { get; }
    }
}
