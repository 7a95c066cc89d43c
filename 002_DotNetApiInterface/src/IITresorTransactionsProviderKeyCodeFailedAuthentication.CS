using System;

namespace DotNetApiInterface
{
    public interface IITresorTransactionsProviderKeyCodeFailedAuthentication : IGarrimexError
    {
        Int32 FailedAuthStatusCode { get; }
        Int32 FailedAuthSubStatusCode { get; }
    }
}
