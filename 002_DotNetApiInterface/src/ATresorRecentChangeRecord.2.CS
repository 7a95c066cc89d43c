using System;

namespace DotNetApiInterface
{
    // Tresor
    /// <summary>
    /// Exposes information about a tresor object that was recently changed in the cloud or garnered about from the cloud by a client.
    /// </summary>
    public interface ATresorRecentChangeRecord
    {
        /// <summary>
        /// Path (relative to <see cref="ITresor.GetRootDirectory">tresor's root</see>) to the tresor object that was changed.
        /// </summary>
        string RelPath { get; }
        /// <summary>
        /// The past version of the tresor object, relative to <see cref="IRoamingProfile.UserEmail">the user's</see>
        /// <see cref="ITresor.GetReadyUserList">profile</see>
        /// </summary>
        long PreviousVersion { get; }
        /// <summary>
        /// The current version of the tresor object, relative to <see cref="IRoamingProfile.UserEmail">the user's</see>
        /// <see cref="ITresor.GetReadyUserList">profile</see>
        /// </summary>
        long CurrentVersion { get; }

        /// <summary>
        /// The time when the change was detected
        /// </summary>
        DateTime ChangeTimeStamp { get; }
        /// <summary>
        /// The email address of the user who instigated the change. If <see cref="OriginatedLocally">OriginatedLocally</see>
        /// is <c>true</c> this is the local client.
        /// </summary>
        AGeneralUserData FriendWhoInstigatedChange { get; }

        /// <summary>
        /// Determines whether the change happened locally or was downloaded from the cloud
        /// </summary>
        bool OriginatedLocally { get; }
    }
}
