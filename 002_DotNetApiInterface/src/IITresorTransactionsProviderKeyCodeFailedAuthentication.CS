using System;

namespace DotNetApiInterface
{
    public abstract class IITresorTransactionsProviderKeyCodeFailedAuthentication : IGarrimexError
    {
        public abstract Int32 FailedAuthStatusCode { get; }
        public abstract Int32 FailedAuthSubStatusCode { get; }
    }
}
