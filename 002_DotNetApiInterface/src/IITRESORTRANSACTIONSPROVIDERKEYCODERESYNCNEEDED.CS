using System;

namespace DotNetApiInterface
{
       public abstract class IITresorTransactionsProviderKeyCodeResyncNeeded : IGarrimexError
    {
        public abstract Int32 ResyncStatusCode { get; }
        public abstract Int32 ResyncSubStatusCode { get; }
    }
}
