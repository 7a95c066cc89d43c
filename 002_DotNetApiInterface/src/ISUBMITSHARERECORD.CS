using System;

namespace DotNetApiInterface
{
    public interface ISubmitShareRecord
    {
        String FileRelPath { get; }
        String FriendFullname { get; }
        DateTime TimeStamp { get; }
        //For a non-revoked non-deleted share the Valcount is -1; on a revoke or delete it is 0
        Int32 ValidityCount { get; }
        DateTime Expiry { get; }

        DateTime AcceptedAt { get; }
        String BearerEmail { get; }
        String BearerFullname { get; }
    }
}
