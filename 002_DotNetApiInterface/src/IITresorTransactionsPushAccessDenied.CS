using System;

namespace DotNetApiInterface
{
        public interface IITresorTransactionsPushAccessDenied : IGarrimexError
    {
        Int32 PushAccessDeniedStatusCode { get; }
        Int32 PushAccessDeniedSubStatusCode { get; }
    }
}
