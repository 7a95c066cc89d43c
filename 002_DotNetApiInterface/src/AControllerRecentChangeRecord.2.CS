using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// <summary>
    /// Contains information about a <see cref="ITresor">tresor</see> object that was changed by the local client and is has been updated in the cloud.
    /// </summary>
    public abstract class AControllerRecentChangeRecord
    {
        /// <summary>
        /// Path (relative to <see cref="ILocalProfile.TresorsRootPath">tresor's root path</see>) of the tresor object that was changed
        /// </summary>
        public string RelPath { get; protected set; }
        /// <summary>
        /// The past version of the tresor object, relative to <see cref="IRoamingProfile.UserEmail">the user's</see>
        /// <see cref="ITresor.GetReadyUserList">profile</see>
        /// </summary>
        public long PreviousVersion { get; protected set; }
        /// <summary>
        /// The current version of the tresor object, relative to <see cref="IRoamingProfile.UserEmail">the user's</see>
        /// <see cref="ITresor.GetReadyUserList">profile</see>
        /// </summary>
        public long CurrentVersion { get; protected set; }
        /// <summary>
        /// The time when the change in the tresor object was detected
        /// </summary>
        public DateTime ChangeTimeStamp { get; protected set; }
        /// <summary>
        /// The email address of the user who instigated the change in the tresor object. If <see cref="OriginatedLocally">OriginatedLocally</see>
        /// is <c>true</c> this is the local client.
        /// </summary>
        public AGeneralUserData FriendWhoInstigatedChange { get; protected set; }
        /// <summary>
        /// Determines whether the change happened locally or was downloaded from the cloud
        /// </summary>
        public bool OriginatedLocally { get; protected set; }
        /// <summary>
        /// The kind of change that the tresor object has experienced
        /// </summary>
        public IControllerTransactionsControllerRecentChangeType ChangeType { get; protected set; }
        /// <summary>
        /// Determines whether the tresor object of this record still exists on the local file system
        /// </summary>
        public ControllerRecentChangeRecordLocalStatus LocalStatus { get; protected set; }
        /// <summary>
        /// Determines the reason why the tresor object was determined as changed
        /// </summary>
        public ControllerRecentChangeRecordModifiedCause ModifiedCause { get; protected set; }
    }
}
