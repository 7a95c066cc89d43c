using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The objects of the signed-in user (MainModel.CurrentUser): the core's user handler and what hangs on it,
    /// the user's own GUI data, the policy restrictions of the user's domain, the user's timed tasks, and the core calls made for the user.
    /// </summary>
    public partial class UserSpecificObjects : DestroyableTaskGuard
    {
        private readonly List<ITimedTask> userTasks = new List<ITimedTask>();

        public GlobalObjects Global { get; private set; }

        public IUserHandlerTransactions UserHandler { get; private set; }

        public IRoamingProfileTransactions RoamingProfile { get; private set; }

        /// <summary>The user's own GUI data (kept in the core's device profile).</summary>
        public UserData UserSpecificData { get; private set; }

        /// <summary>What the domain's policy allows the user; everything is allowed until a policy says otherwise.</summary>
        internal Dictionary<PolicyRestrictionType, bool> PolicyRestrictions { get; private set; }

        /// <summary>The numbers of pending tresors, invitations and business invitations changed.</summary>
        public event Action<Tuple<int, int, int>> PendingCountChanged;

        /// <summary>A restriction of the domain policy changed to allowed (true) or forbidden.</summary>
        internal event Action<PolicyRestrictionType, bool> SharePolicyChangedTo;

        /// <summary>The domain policy's link creation changed to allowed (true) or forbidden.</summary>
        internal event Action<bool> LinkPolicyChangedTo;

        public UserSpecificObjects(GlobalObjects global)
            : base(false)
        {
            Global = global;
            UserHandler = global.AuthHandler.GetUserHandler();
            RoamingProfile = UserHandler.GetRoamingProfile();
            UserSpecificData = new UserData(UserHandler.GetDeviceProfile());
            PolicyRestrictions = new Dictionary<PolicyRestrictionType, bool>();
            foreach (PolicyRestrictionType type in Enum.GetValues(typeof(PolicyRestrictionType)))
                PolicyRestrictions[type] = true;
        }

        /// <summary>Takes what the domain's policy allows from the cloud info; each restriction that changed is raised with SharePolicyChangedTo.</summary>
        internal void UpdatePolicyRestrictions(CloudInfo info)
        {
            var allowed = new Dictionary<PolicyRestrictionType, bool>
            {
                { PolicyRestrictionType.Sync, info.IsAllowedToSyncTresors },
                { PolicyRestrictionType.SharePublic, info.TresorSharingMode == TresorSharingMode.FreeShare },
                { PolicyRestrictionType.ShareDomain, info.TresorSharingMode != TresorSharingMode.NoShare },
                { PolicyRestrictionType.Autologin, info.IsAllowedToUseRememberMe },
                { PolicyRestrictionType.LinkCreation, info.IsAllowedToCreateLiveLinks },
            };
            foreach (var restriction in allowed)
            {
                if (PolicyRestrictions[restriction.Key] == restriction.Value)
                    continue;
                PolicyRestrictions[restriction.Key] = restriction.Value;
                SharePolicyChangedTo?.Invoke(restriction.Key, restriction.Value);
                if (restriction.Key == PolicyRestrictionType.LinkCreation)
                    LinkPolicyChangedTo?.Invoke(restriction.Value);
            }
        }

        /// <summary>Starts the user's timed tasks in the global scheduler.</summary>
        public void InitTasks()
        {
            lock (userTasks)
            {
                foreach (var task in userTasks)
                    Global.Scheduler.TryAddTask(task);
            }
        }

        /// <summary>Adds a timed task that runs while the user is signed in.</summary>
        public bool AddCustomUserTask(ITimedTask task)
        {
            lock (userTasks)
            {
                if (userTasks.Contains(task) || !Global.Scheduler.TryAddTask(task))
                    return false;
                userTasks.Add(task);
                return true;
            }
        }

        #region Core calls for the user

        public CloudInfo ExecuteGetCloudInfo(CloudInfoRefreshMode refreshMode, string reason)
        {
            return Global.ExecuteGetCloudInfo(refreshMode, reason);
        }

        public IGarrimexError ExecuteGenerateMissingEntities()
        {
            return guardedCall(() => UserHandler.GenerateMissingEntities(GlobalCanRunProvider));
        }

        public IGarrimexError ExecuteSetAccountLanguage(string languageCode)
        {
            return guardedCall(() => UserHandler.SetAccountLanguage(GlobalCanRunProvider, languageCode));
        }

        public IGarrimexError ExecuteRefreshContacts(IProgressProvider progress = null)
        {
            return guardedCall(() => UserHandler.RefreshContacts(progress ?? GlobalCanRunProvider));
        }

        public IGarrimexError ExecuteCompleteNpsSurvey(uint score, string comment, IProgressProvider progress)
        {
            return guardedCall(() => UserHandler.CompleteNpsSurvey(progress, score, comment));
        }

        public IGarrimexError ExecuteCancelNpsSurvey(IProgressProvider progress)
        {
            return guardedCall(() => UserHandler.CancelNpsSurvey(progress));
        }

        private IGarrimexError guardedCall(Func<IGarrimexError> call)
        {
            return Guard(call, e => e, e => WinZenlavoError.CreateUnknownError(e.Message)) ?? WinZenlavoError.CreateUnknownError("Not run: the user session is stopping.");
        }

        #endregion

        /// <summary>Releases the tresor part (UserSpecificObjects.Tresors.cs).</summary>
        partial void disposeTresors();

        public override void Dispose()
        {
            lock (userTasks)
            {
                foreach (var task in userTasks)
                    Global.Scheduler?.TryRemoveTask(task);
                userTasks.Clear();
            }
            disposeTresors();
            RoamingProfile.SafeDispose();
            UserHandler.SafeDispose();
            RoamingProfile = null;
            UserHandler = null;
        }
    }
}
