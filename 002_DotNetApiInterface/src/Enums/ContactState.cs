using System;

namespace DotNetApiInterface.Enums
{
    // Contact category.
    //  - A Tresor share indicates a Tresor that the user has joined or created.
    //  - A Domain is an organization of users with group and domain policy support.
    public enum ContactState : UInt32
    {
        /// <summary>
        /// TresorShare is 0, so default(ContactState) reads as a Tresor share.
        /// </summary>
        TresorShare = 0, // ckTresorShare,
        Domain = 1,      // ckDomain,
    };
}
