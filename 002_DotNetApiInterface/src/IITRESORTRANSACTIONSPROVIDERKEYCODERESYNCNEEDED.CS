using System;

namespace DotNetApiInterface
{
       public interface IITresorTransactionsProviderKeyCodeResyncNeeded : IGarrimexError
    {
        Int32 ResyncStatusCode { get; }
        Int32 ResyncSubStatusCode { get; }
    }
}
