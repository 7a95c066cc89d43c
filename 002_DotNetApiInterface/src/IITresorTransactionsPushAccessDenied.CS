using System;

namespace DotNetApiInterface
{
        public abstract class IITresorTransactionsPushAccessDenied : IGarrimexError
    {
        public abstract Int32 PushAccessDeniedStatusCode { get; }
        public abstract Int32 PushAccessDeniedSubStatusCode { get; }
    }
}
