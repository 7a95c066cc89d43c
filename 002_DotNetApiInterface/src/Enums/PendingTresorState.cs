namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Specifies the state of the pending tresor.
    /// </summary>
    ///
    public enum PendingTresorState : uint
    {
        /// <summary>
        /// Pending tresor has been received from server and <see cref="AUserClient.HandlePendingTresorList"/> has initiated the state change.
        /// While in this state the user can call for <see cref="AUserClient.HandlePendingTresorList"/> as many times as he wants.
        /// As soon as he calls for one of the possible exits from this state, <see cref="AUserClient.AcceptTressor"/>,
        /// <see cref="AUserClient.DeclineTresor"/>, <see cref="AUserClient.UserTimedOutForTresor"/>
        /// the user has to make shure that all operation on this specific tresor are done correctly because after calling exit action
        /// there is no second chance.
        /// </summary>
        InvitationReceived = 1,

        /// <summary>
        /// The pending tresor has been accepted and the state has been set by either an explicit call to <see cref="AUserClient.AcceptTressor"/>
        /// or implicitely in a repeated call to <see cref="AUserClient.HandlePendingTresorList"/>.
        /// While in this state the user can call for <see cref="AUserClient.AcceptTressor"/> but he shouldn't
        /// because it wouldn't change anything. Only the very last call has to appear that makes the state change into <see cref="InvitationHandshakeDone"/>
        /// </summary>
        InvitationAccepted,

        /// <summary>
        /// The pending tresor has passed the initial handshake with the server.
        /// In this state the user is able to call <see cref="AUserClient.DownloadTresor"/> and <see cref="AUserClient.AddTresorUsers"/>. 
        /// In <see cref="AUserClient.AddTresorUsers"/> the user has to make a decision
        /// wether to call <see cref="AUserClient.UserTimedOutForTresor"/> (in case of timeout) or afterwards <see cref="AUserClient.DeclineTresor"/> 
        /// (in case of only declined users) or <see cref="AUserClient.DownloadTresor"/> (in case the user has added other tresor users successfully) Attention: If <see cref="AUserClient.AddTresorUsers"/>
        /// doesn't return with no error the user has to make sure to call <see cref="AUserClient.UserTimedOutForTresor"/> or <see cref="AUserClient.DeclineTresor"/>
        /// before calling <see cref="AUserClient.DownloadTresor"/>. Otherwise some of the invited tresor user may still be in the state <see cref="PendingUserState.AddingUserScheduled"/>
        /// on the server and the actual tresor export will fail because of the state of these tresor users while probably the last exported version of the tresor
        /// is fully synchronised and updated with all users, permissions and files put in so far.
        /// When the users are added you probably still want to call for <see cref="AUserClient.GetUserVersionListForFile"/> to start syncing the tresor with the server.
        /// Please notice that the server can't create any content file that would conflict with a file in the tresor before the tresor has been added. So your call would return with no Uploads and no Downloads.
        /// After initial synchronisation you can write and change all tresor content as you wish.
        /// The call to <see cref="AUserClient.DownloadTresor"/> directs to InvitationHandshakeDone, if this call didn't return with any errors, the pending tresor is gone.
        /// Only a call to <see cref="AUserClient.GetTresorInformationList"/> tells you about the tresor and its login state.
        /// </summary>
        InvitationHandshakeDone,

        /// <summary>
        /// An <see cref="AUserClient.DeclineTresor"/> directs the state in this one. Possible reasions are named in ListReceivedGenericCB.
        /// Upon return of DeclineTresor the pending tresor is gone.
        /// </summary>
        InvitationDeclined,

        /// <summary>
        /// An <see cref="AUserClient.UserTimedOutForTresor"/> directs the state in this one.
        /// Upon return of UserTimedOutForTresor the pending tresor is gone.
        /// Usually this call would be ignored by CAAPI and you got all invited users but sometimes the server may need to clean up.
        /// This is nothing you have to worry about.
        /// </summary>
        InvitationTimedOut
    }
}
