// Stand-in for the absent core engine's handlers behind the API's transaction classes (auth, user, DRM, device and
// roaming profile, updater, session/policy/version/network sentinels, domain, domain member, drive, global profile):
// a core whose cloud can't be reached. Whatever needs the cloud answers with Offline's error; the objects it hands out
// are live, empty core objects; what it keeps on this machine it keeps.
using System;
using System.Collections.Generic;
using Garrimex.Util;
using NativeCore;
using R = Garrimex.Util.ResultBase;
using PP = Garrimex.Util.ProgressProvider;

internal partial class Module1
{
	// auth handler (Garrimex::API::AuthHandler): signing in, registering, verifying and two-factor are the cloud's, so no
	// user is ever signed in and there is no user handler; signing out and preparing a registration are local
	internal static unsafe bwv* AuthHandler_GetStateRecord(bwv* result, bwt* a) => ApiObjects.Live(result);
	internal static unsafe bwu* AuthHandler_GetUserHandler(bwu* result, bwt* a) { Native.Clear(result, sizeof(bwu)); return result; }
	internal static unsafe R* AuthHandler_LoginWithPassword(R* result, bwt* a, PP* pp, std.fp* userEmail, fv* password) => Offline.Error(result);
	internal static unsafe R* AuthHandler_Logout(R* result, bwt* a, PP* pp, int mode) => ApiObjects.NoError(result);
	internal static unsafe R* AuthHandler_PrepareRegister(R* result, bwt* a, PP* pp) => ApiObjects.NoError(result);
	internal static unsafe R* AuthHandler_Register(R* result, bwt* a, PP* pp, std.fp* userEmail, fv* password, std.fp* firstName, std.fp* lastName, std.fp* languageCode) => Offline.Error(result);
	internal static unsafe R* AuthHandler_ResendVerificationEmail(R* result, bwt* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* AuthHandler_SendDeletionEmail(R* result, bwt* a, PP* pp, std.fp* userEmail) => Offline.Error(result);
	internal static unsafe R* AuthHandler_ChangePassword(R* result, bwt* a, PP* pp, fv* oldPassword, fv* newPassword) => Offline.Error(result);
	internal static unsafe R* AuthHandler_SelectTwoFactor(R* result, bwt* a, PP* pp, int type, fv* id) => Offline.Error(result);
	internal static unsafe R* AuthHandler_SendTwoFactorResponse(R* result, bwt* a, PP* pp, int type, fv* code) => Offline.Error(result);
	internal static unsafe R* AuthHandler_RenewTokensPoll(R* result, bwt* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* AuthHandler_GetAccountPortalUrl(R* result, bwt* a, PP* pp, int subpage, std.fp* url) => Offline.Error(result);
	// the cloud info is the signed-in user's, refreshed from the cloud
	internal static unsafe R* AuthHandler_GetCloudInfo(R* result, bwt* a, PP* pp, int refreshMode, Garrimex.API.CloudInfo** info) => Offline.Error(result);

	// user handler (Garrimex::API::UserHandler): the user's data comes from the cloud, so it is empty
	internal static unsafe SmallNativeObject* UserHandler_GetStateRecord(SmallNativeObject* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe std.fp* UserHandler_GetEmail(std.fp* result, bwu* a) => Native.WriteString(result, null);
	internal static unsafe std.fp* UserHandler_GetFirstName(std.fp* result, bwu* a) => Native.WriteString(result, null);
	internal static unsafe std.fp* UserHandler_GetLastName(std.fp* result, bwu* a) => Native.WriteString(result, null);
	internal static unsafe R* UserHandler_RequestNpsSurvey(R* result, bwu* a, PP* pp, bool* survey) => Offline.Error(result);
	internal static unsafe R* UserHandler_CompleteNpsSurvey(R* result, bwu* a, PP* pp, uint score, std.fp* comment) => Offline.Error(result);
	internal static unsafe R* UserHandler_CancelNpsSurvey(R* result, bwu* a, PP* pp) => Offline.Error(result);
	internal static unsafe ri* UserHandler_GetDeviceProfile(ri* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe brh* UserHandler_GetRoamingProfile(brh* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe ei* UserHandler_GetDrm(ei* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe ato* UserHandler_GetTresorHandler(ato* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe uj* UserHandler_GetDomainHandler(uj* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe ScopeGuard* UserHandler_DisableGamification(ScopeGuard* result, bwu* a) => ApiObjects.Live(result);
	internal static unsafe R* UserHandler_GenerateMissingEntities(R* result, bwu* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* UserHandler_RefreshContacts(R* result, bwu* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* UserHandler_SetAccountLanguage(R* result, bwu* a, PP* pp, std.fp* languageCode) => Offline.Error(result);
	internal static unsafe R* UserHandler_RefreshCloudInfo(R* result, bwu* a, PP* pp, int refreshMode) => Offline.Error(result);
	internal static unsafe R* UserHandler_DeleteContact(R* result, bwu* a, PP* pp, RunTimeID* contactId) => Offline.Error(result);
	internal static unsafe R* UserHandler_SendABTestEvent(R* result, bwu* a, PP* pp, std.fp* key, std.fp* variant, std.fp* testEvent) => Offline.Error(result);

	// DRM (Garrimex::API::Drm): its credentials live in the cloud
	internal static unsafe R* Drm_CreateCredentials(R* result, ei* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Drm_RefreshInfo(R* result, ei* a, PP* pp, bool forceUseServer) => Offline.Error(result);
	internal static unsafe R* Drm_RemoveProtection(R* result, ei* a, PP* pp, std.fp* drmFilePath, std.fp* newFilePath) => Offline.Error(result);
	internal static unsafe R* Drm_DecryptToMemory(R* result, ei* a, PP* pp, std.fp* drmFilePath, fv* content, Garrimex.API.DrmRights* rights) => Offline.Error(result);
	internal static unsafe Connection* Drm_OnCredentialsChanged(Connection* result, ei* a, IntPtr call, IntPtr destruct) => ApiObjects.Live(result);

	// device profile (Garrimex::API::DeviceProfile): its additional data is kept on this machine, per profile
	private static readonly Dictionary<IntPtr, Dictionary<string, byte[]>> additionalData = new Dictionary<IntPtr, Dictionary<string, byte[]>>();
	internal static unsafe rl* DeviceProfile_GetOwnedData(rl* result, ri* a) => ApiObjects.Share(result, a);
	internal static unsafe R* DeviceProfile_SaveAdditionalData(R* result, ri* a) => ApiObjects.NoError(result);
	internal static unsafe rk* DeviceProfile_LockAdditionalData(rk* result, ri* a) => ApiObjects.Share(result, a);
	internal static unsafe Dictionary<string, byte[]> DeviceProfile_AdditionalData(rk* a)
	{
		lock (additionalData) {
			Dictionary<string, byte[]> data;
			if (!additionalData.TryGetValue(*(IntPtr*)a, out data))
				additionalData[*(IntPtr*)a] = data = new Dictionary<string, byte[]>();
			return data;
		}
	}

	// updater (Garrimex::API::Updater): updates come from the cloud
	internal static unsafe brj* Updater_GetOwnedData(brj* result, brg* a) => ApiObjects.Share(result, a);
	internal static unsafe R* Updater_CheckUpdate(R* result, brg* a, PP* pp, bool stableOnly, std.fp* clientVariant, Garrimex.API.CompleteVersionNumber* updateVersion) => Offline.Error(result);
	// the workspace config's client variant and channel
	internal static unsafe R* Updater_CheckUpdateForWorkspace(R* result, brg* a, PP* pp, Garrimex.API.CompleteVersionNumber* updateVersion) => Offline.Error(result);
	internal static unsafe R* Updater_DownloadUpdate(R* result, brg* a, PP* pp, std.fp* path) => Offline.Error(result);

	// sentinels (Garrimex::API::SessionSentinel, PolicySentinel, VersionSentinel, NetworkSentinel)
	internal static unsafe NativeSessionStateRef* SessionSentinel_GetStateRecord(NativeSessionStateRef* result, NativeHandleRef* a) => ApiObjects.Live(result);
	internal static unsafe R* SessionSentinel_RenewTokens(R* result, NativeHandleRef* a, PP* pp) => Offline.Error(result);
	internal static unsafe NativePolicyStatesHandle* PolicySentinel_GetStateRecord(NativePolicyStatesHandle* result, anp* a) => ApiObjects.Live(result);
	internal static unsafe void VersionSentinel_Save(ajm* a) => Offline.Call();
	internal static unsafe R* NetworkSentinel_UpdateServerTimeOffset(R* result, NetworkSentinelBridge* a, PP* pp, Garrimex.Util.TimeSpan* serverTimeOffset) => Offline.Error(result);

	// domain (Garrimex::API::DomainHandler) and its members (DomainMemberHandler): all of it is the cloud's
	internal static unsafe us* DomainHandler_GetStateRecord(us* result, uj* a) => ApiObjects.Live(result);
	internal static unsafe R* DomainHandler_RefreshMyStatus(R* result, uj* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* DomainHandler_RefreshDomainStatus(R* result, uj* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* DomainHandler_EnableRecovery(R* result, uj* a, PP* pp, fv* password) => Offline.Error(result);
	internal static unsafe R* DomainHandler_DisableRecovery(R* result, uj* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* DomainHandler_PromoteRecoveryAdmin(R* result, uj* a, PP* pp, RunTimeID* userId) => Offline.Error(result);
	internal static unsafe R* DomainHandler_DemoteRecoveryAdmin(R* result, uj* a, PP* pp, RunTimeID* userId) => Offline.Error(result);
	internal static unsafe R* DomainHandler_CreateGroup(R* result, uj* a, PP* pp, std.fp* name, RunTimeID* groupId) => Offline.Error(result);
	internal static unsafe R* DomainHandler_InviteUsers(R* result, uj* a, PP* pp, std.fp* emails, uint count, R* results, RunTimeID* userIds)
	{
		for (uint i = 0; i < count; i++)
			Offline.Error(results + i);
		return Offline.Error(result);
	}
	internal static unsafe R* DomainHandler_KickUser(R* result, uj* a, PP* pp, RunTimeID* userId) => Offline.Error(result);
	internal static unsafe R* DomainHandler_GetMemberHandler(R* result, uj* a, RunTimeID* userId, uk* memberHandler) => Offline.Error(result);
	internal static unsafe R* DomainHandler_ReplyToDomainInvitation(R* result, uj* a, PP* pp, std.fp* recoveryCertFingerprint, bool accept) => Offline.Error(result);
	internal static unsafe R* DomainHandler_AcceptRecoveryAdminship(R* result, uj* a, PP* pp, fv* password) => Offline.Error(result);
	internal static unsafe uo* DomainMember_GetStateRecord(uo* result, uk* a) => ApiObjects.Live(result);
	internal static unsafe R* DomainMember_ChangePassword(R* result, uk* a, PP* pp, fv* newPassword, bool validateProfile) => Offline.Error(result);
	internal static unsafe R* DomainMember_RefreshDevices(R* result, uk* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* DomainMember_RevokeDevice(R* result, uk* a, PP* pp, RunTimeID* deviceId, bool wipe, bool validateProfile) => Offline.Error(result);

	// drive (Garrimex::API::DriveHandler): the virtual drive serves the tresors' cloud files
	internal static unsafe R* DriveHandler_LoadLibrary(R* result, adx* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* DriveHandler_Mount(R* result, adx* a, PP* pp, std.fp* mountPath) => Offline.Error(result);
	internal static unsafe R* DriveHandler_Unmount(R* result, adx* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* DriveHandler_Cleanup(R* result, adx* a, PP* pp, long notUsedForSeconds) => Offline.Error(result);
	internal static unsafe R* DriveHandler_GetDirectFileOpenPath(R* result, adx* a, RunTimeID* tresorId, std.fp* relPath, std.fp* fsPath) => Offline.Error(result);

	// global profile (Garrimex::API::GlobalProfile): kept on this machine
	internal static unsafe ajo* GlobalProfile_ReadLock(ajo* result, ajk* a) => ApiObjects.Share(result, a);
	internal static unsafe ajp* GlobalProfile_WriteLock(ajp* result, ajk* a) => ApiObjects.Share(result, a);
	internal static unsafe R* GlobalProfile_Save(R* result, ajk* a) => ApiObjects.NoError(result);
	internal static unsafe void GlobalProfile_UpdateBandwidthLimits(ajk* a) => Offline.Call();
	internal static unsafe BandwidthSettings* GlobalProfile_GetDefaultBandwidthSettings(BandwidthSettings* result, ajk* a) { ConstructDefaultBandwidthSettings(result); return result; }
	internal static unsafe BandwidthSettings* GlobalProfile_GetMinimumBandwidthSettings(BandwidthSettings* result, ajk* a) { ConstructDefaultBandwidthSettings(result); return result; }
}

internal partial class Module1
{
	// tresor handler (Garrimex::API::TresorHandler): the tresors come from the cloud; the stand-in has none
	internal static unsafe R* TresorHandler_Initialize(R* result, ato* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* TresorHandler_Refresh(R* result, ato* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* TresorHandler_CreateTresor(R* result, ato* a, PP* pp, std.fp* name, std.fp* dataCenterId, bool isDrm, RunTimeID* tresorId) => Offline.Error(result);
	internal static unsafe R* TresorHandler_CreateOrGetSpecialTresor(R* result, ato* a, PP* pp, int type, RunTimeID* tresorId, bool* isNewTresor) => Offline.Error(result);
	internal static unsafe R* TresorHandler_JoinTresor(R* result, ato* a, PP* pp, RunTimeID* tresorId) => Offline.Error(result);
	internal static unsafe R* TresorHandler_RejectTresor(R* result, ato* a, PP* pp, RunTimeID* tresorId, bool deleteSyncPath) => Offline.Error(result);
	internal static unsafe R* TresorHandler_AcknowledgeMembershipChange(R* result, ato* a, PP* pp, RunTimeID* tresorId, bool deleteSyncPath) => Offline.Error(result);
	internal static unsafe R* TresorHandler_LeaveTresor(R* result, ato* a, PP* pp, RunTimeID* tresorId, bool deleteSyncPath) => Offline.Error(result);
	internal static unsafe R* TresorHandler_DeleteTresor(R* result, ato* a, PP* pp, RunTimeID* tresorId, bool deleteSyncPath) => Offline.Error(result);
	internal static unsafe R* TresorHandler_MountTresors(R* result, ato* a, PP* pp, RunTimeID* tresorIds, std.fp* mountPaths, uint count) => Offline.Error(result);
	internal static unsafe R* TresorHandler_UnmountTresors(R* result, ato* a, PP* pp, RunTimeID* tresorIds, uint count, bool deleteSyncPath) => Offline.Error(result);
	// no tresor is mounted anywhere, so no path is taken by one
	internal static unsafe R* TresorHandler_CanMountPath(R* result, ato* a, std.fp* mountPath, DotNetApiInterface.Enums.MountPathState* state, RunTimeID* tresorId, std.fp* fsPath)
	{
		*state = DotNetApiInterface.Enums.MountPathState.NoError;
		Native.WriteString(fsPath, Native.ReadString(mountPath));
		return ApiObjects.NoError(result);
	}
	internal static unsafe R* TresorHandler_GetRecentsWall(R* result, ato* a, aqm* recentsWall) { ApiObjects.Live(recentsWall); return ApiObjects.NoError(result); }
	internal static unsafe R* TresorHandler_SetRecentsWallTresorExclusion(R* result, ato* a, RunTimeID* tresorId, bool isExcluded) => ApiObjects.NoError(result);
	internal static unsafe R* TresorHandler_SetRecentsWallActionExclusion(R* result, ato* a, int* actions, uint count) => ApiObjects.NoError(result);
	internal static unsafe R* TresorHandler_AddPushHints(R* result, ato* a, std.fp* hints, uint count) => ApiObjects.NoError(result);
	internal static unsafe R* TresorHandler_PrefetchIfNeeded(R* result, ato* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* TresorHandler_GetNotFullyPrefetchedTresors(R* result, ato* a, std.vector<RunTimeID>* tresors) { Native.Clear(tresors, sizeof(std.vector<RunTimeID>)); return ApiObjects.NoError(result); }
	internal static unsafe RelPathSearcher* TresorHandler_CreateRelPathSearcher(RelPathSearcher* result, ato* a, std.fp* pattern, uint resultLimit) => ApiObjects.Live(result);
}

internal partial class Module1
{
	// tresor (Garrimex::API::Tresor): its members, links and metadata are the cloud's; saving is local
	internal static unsafe NativeTresor* Tresor_GetStateRecord(NativeTresor* result, TransactionBridge* a) => ApiObjects.Live(result);
	internal static unsafe R* Tresor_Save(R* result, TransactionBridge* a) => ApiObjects.NoError(result);
	internal static unsafe R* Tresor_Refresh(R* result, TransactionBridge* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Tresor_RefreshTresorMetadata(R* result, TransactionBridge* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Tresor_StartMigration(R* result, TransactionBridge* a, PP* pp, bwu* userHandler) => Offline.Error(result);
	internal static unsafe R* Tresor_RenameTresor(R* result, TransactionBridge* a, PP* pp, std.fp* newName) => Offline.Error(result);
	internal static unsafe R* Tresor_AliasTresor(R* result, TransactionBridge* a, PP* pp, std.fp* newAlias) => Offline.Error(result);
	internal static unsafe R* Tresor_CanInvite(R* result, TransactionBridge* a, PP* pp, std.fp* invitedUserEmail, int permission) => Offline.Error(result);
	internal static unsafe R* Tresor_CanChangeMemberPermission(R* result, TransactionBridge* a, PP* pp, RunTimeID* memberId, int toPermission) => Offline.Error(result);
	internal static unsafe R* Tresor_InviteUsers(R* result, TransactionBridge* a, PP* pp, std.fp* emails, int* permissions, uint count, std.fp* message, bool* noQuickInvite) => Offline.Error(result);
	internal static unsafe R* Tresor_RemoveMember(R* result, TransactionBridge* a, PP* pp, RunTimeID* memberId) => Offline.Error(result);
	internal static unsafe R* Tresor_ChangeOwner(R* result, TransactionBridge* a, PP* pp, RunTimeID* memberId) => Offline.Error(result);
	internal static unsafe R* Tresor_ChangeMemberPermission(R* result, TransactionBridge* a, PP* pp, RunTimeID* memberId, int toPermission) => Offline.Error(result);
	internal static unsafe R* Tresor_CreateInvitationLink(R* result, TransactionBridge* a, PP* pp, std.fp* constraintKeys, int* constraintPermissions, uint count, std.fp* message, fv* password, long expirationTime, RunTimeID* linkId) => Offline.Error(result);
	internal static unsafe R* Tresor_ModifyInvitationLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId, long expirationTime, std.fp* constraintKeys, int* constraintPermissions, uint count) => Offline.Error(result);
	internal static unsafe R* Tresor_RemoveInvitationLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId) => Offline.Error(result);
	internal static unsafe aqn* Tresor_CreateActivityWall(aqn* result, TransactionBridge* a) => ApiObjects.Live(result);
	internal static unsafe ee* Tresor_GetCloudBrowser(ee* result, TransactionBridge* a) => ApiObjects.Live(result);
	internal static unsafe R* Tresor_RefreshCloudBrowser(R* result, TransactionBridge* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Tresor_SetPinStatus(R* result, TransactionBridge* a, PP* pp, bool isPinned) => Offline.Error(result);
	internal static unsafe R* Tresor_RefreshRmsUserStates(R* result, TransactionBridge* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Tresor_SetSelectiveSyncMap(R* result, TransactionBridge* a, PP* pp, std.fp* paths, bool* flags, uint count) => Offline.Error(result);
	internal static unsafe R* Tresor_RemoveEncryptedLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId) => Offline.Error(result);
	internal static unsafe R* Tresor_ModifyEncryptedLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId, bool hasExpirationTime, long expirationDate, uint downloadLimit) => Offline.Error(result);
	internal static unsafe R* Tresor_CreateEncryptedLink(R* result, TransactionBridge* a, PP* pp, eg* file, bool hasExpirationTime, long expirationDate, uint downloadLimit, fv* message, fv* password, RunTimeID* linkId, bool* existingShare) => Offline.Error(result);
	internal static unsafe R* Tresor_CanUploadAndCreateEncryptedLink(R* result, TransactionBridge* a, PP* pp, std.fp* fileFsPath) => Offline.Error(result);
	internal static unsafe R* Tresor_CanCreateEncryptedLink(R* result, TransactionBridge* a, PP* pp, eg* file, bool* isExistingShare, RunTimeID* linkId) => Offline.Error(result);
	internal static unsafe R* Tresor_CreateLiveLink(R* result, TransactionBridge* a, PP* pp, std.fp* relPath, bool* alreadyExists, RunTimeID* linkId, LiveLinkOwnerNative* linkData) => Offline.Error(result);
	internal static unsafe R* Tresor_InitLiveLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId, bool hasExpirationDate, long expirationDate, bool hasUsageLimit, uint usageLimit, fv* password) => Offline.Error(result);
	internal static unsafe R* Tresor_ModifyLiveLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId, bool changePassword, fv* newPassword, bool hasExpirationDate, long expirationDate, bool hasUsageLimit, uint usageLimit) => Offline.Error(result);
	internal static unsafe R* Tresor_RemoveLiveLink(R* result, TransactionBridge* a, PP* pp, RunTimeID* linkId) => Offline.Error(result);

	// the files and directories of a tresor: none loaded without the cloud
	internal static unsafe R* File_GetThumbnail(R* result, eg* a, ThumbnailMetadata* thumbnail) => Offline.Error(result);
	internal static unsafe R* File_HasThumbnail(R* result, eg* a, DotNetApiInterface.Enums.ThumbnailPresence* presence) => Offline.Error(result);
	internal static unsafe R* Directory_GetLocalOrUnloadedChildFile(R* result, eh* a, std.fp* name, eg* file) => Offline.Error(result);
	internal static unsafe R* Directory_GetSyncedChildFile(R* result, eh* a, std.fp* name, eg* file) => Offline.Error(result);
	internal static unsafe R* Directory_GetChildCachedFileVersion(R* result, eh* a, std.fp* name, ulong* version, bool* isFresh, DotNetApiInterface.Enums.ThumbnailPresence* presence) => Offline.Error(result);
	internal static unsafe R* Directory_GetChildCachedFileMetadata(R* result, eh* a, std.fp* name, Garrimex.API.FileMetadata* metadata, bool* isFresh) => Offline.Error(result);
}

internal partial class Module1
{
	// Garrimex::Util::RelPath from a managed path (marshal_as)
	internal static unsafe RelPath* ToNativeRelPath(RelPath* path, string text, DotNetApiInterface.Enums.PathType kind) => Native.WritePath(path, text, (int)kind);

	// sync controller (Garrimex::API::Controller): syncing needs the cloud; filters, hints and stats are local and empty
	internal static unsafe R* Controller_PushHints(R* result, TransactionBridgeNative* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Controller_PushAll(R* result, TransactionBridgeNative* a, PP* pp) => Offline.Error(result);
	internal static unsafe R* Controller_Pull(R* result, TransactionBridgeNative* a, PP* pp) => Offline.Error(result);
	internal static unsafe Garrimex.API.SyncStats* Controller_GetSyncStats(Garrimex.API.SyncStats* result, TransactionBridgeNative* a, uint maxInErrorFileCount, uint maxInErrorDirCount) { Native.Clear(result, sizeof(Garrimex.API.SyncStats)); return result; }
	internal static unsafe ScopeGuard* Controller_CreateTemporarySyncFilter(ScopeGuard* result, TransactionBridgeNative* a, std.fp* paths, Garrimex.API.PathAttributes* attributes, uint count) => ApiObjects.Live(result);
	internal static unsafe bool Controller_HasHintsInPool(TransactionBridgeNative* a) => Offline.Result<bool>();
	internal static unsafe R* Controller_IsIgnoredBySyncFilter(R* result, TransactionBridgeNative* a, std.fp* path, bool isFile, bool* isIgnored) => ApiObjects.NoError(result);
	internal static unsafe R* Controller_GetPathAttributes(R* result, TransactionBridgeNative* a, RelPath* relPath, Garrimex.API.PathAttributes* attributes) { Native.Clear(attributes, sizeof(Garrimex.API.PathAttributes)); return ApiObjects.NoError(result); }
	internal static unsafe NativeVersionData* Controller_GetSyncStateMap(NativeVersionData* result, TransactionBridgeNative* a) => ApiObjects.Live(result);
	internal static unsafe btz* Controller_GetDiskSentinel(btz* result, TransactionBridgeNative* a) => ApiObjects.Live(result);
	internal static unsafe Connection* Controller_OnSyncFilterFileChanged(Connection* result, TransactionBridgeNative* a, IntPtr call, IntPtr destruct) => ApiObjects.Live(result);
	internal static unsafe Connection* Controller_OnSyncStatsChanged(Connection* result, TransactionBridgeNative* a, IntPtr call, IntPtr destruct) => ApiObjects.Live(result);
	internal static unsafe void Controller_AddPushHints(TransactionBridgeNative* a, std.fp* hints, uint count) => Offline.Call();

	// recents wall (Garrimex::API::RecentsWall): its activities come from the cloud
	internal static unsafe NativeRecentsWallStatesHandle* RecentsWall_GetStateRecord(NativeRecentsWallStatesHandle* result, aqm* a) => ApiObjects.Live(result);
	internal static unsafe R* RecentsWall_Refresh(R* result, aqm* a, PP* pp, bool canUseNetwork) => canUseNetwork ? Offline.Error(result) : ApiObjects.NoError(result);
	internal static unsafe R* RecentsWall_ClearUnseenGroupCount(R* result, aqm* a, PP* pp) => Offline.Error(result);

	// activity wall (Garrimex::API::ActivityWall): the local cache of its history holds none, the rest is the cloud's
	internal static unsafe R* ActivityWall_RefreshHistory(R* result, aqn* a, PP* pp, uint fromDaysAgo, uint toDaysAgo, bool canUseNetwork, DotNetApiInterface.Enums.ActivityHistoryState* state)
	{
		if (canUseNetwork)
			return Offline.Error(result);
		*state = DotNetApiInterface.Enums.ActivityHistoryState.NoActivityAdded;
		return ApiObjects.NoError(result);
	}
	internal static unsafe R* ActivityWall_ExportIntervalHistory(R* result, aqn* a, PP* pp, int format, long from, long to, std.fp* filePath) => Offline.Error(result);
}

internal partial class Module1
{
	// the shared owner of a handler's core object, as its transaction bridge hands it out
	internal static unsafe NativeAuthHandle* AuthHandler_GetOwnedData(NativeAuthHandle* result, bwt* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeUserHandle* UserHandler_GetOwnedData(NativeUserHandle* result, bwu* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeDrm* Drm_GetOwnedData(NativeDrm* result, ei* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeFile* File_GetOwnedData(NativeFile* result, eg* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeDirectory* Directory_GetOwnedData(NativeDirectory* result, eh* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeDomainHandle* DomainHandler_GetOwnedData(NativeDomainHandle* result, uj* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeDomainMemberHandle* DomainMember_GetOwnedData(NativeDomainMemberHandle* result, uk* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeDriveSharedHandle* DriveHandler_GetOwnedData(NativeDriveSharedHandle* result, adx* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeGlobalProfileHandle* GlobalProfile_GetOwnedData(NativeGlobalProfileHandle* result, ajk* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeVersionSentinelHandle* VersionSentinel_GetOwnedData(NativeVersionSentinelHandle* result, ajm* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeNetworkSentinelHandle* NetworkSentinel_GetOwnedData(NativeNetworkSentinelHandle* result, NetworkSentinelBridge* a) => ApiObjects.Share(result, a);
	internal static unsafe NativePolicySentinelHandle* PolicySentinel_GetOwnedData(NativePolicySentinelHandle* result, anp* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeSessionSentinelRef* SessionSentinel_GetOwnedData(NativeSessionSentinelRef* result, NativeHandleRef* a) => ApiObjects.Share(result, a);
	internal static unsafe brk* RoamingProfile_GetOwnedData(brk* result, brh* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeTresorHandlerHandle* TresorHandler_GetOwnedData(NativeTresorHandlerHandle* result, ato* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeTresorHandle* Tresor_GetOwnedData(NativeTresorHandle* result, TransactionBridge* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeController* Controller_GetOwnedData(NativeController* result, TransactionBridgeNative* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeActivityWallHandle* ActivityWall_GetOwnedData(NativeActivityWallHandle* result, aqn* a) => ApiObjects.Share(result, a);
	internal static unsafe NativeRecentsWallHandle* RecentsWall_GetOwnedData(NativeRecentsWallHandle* result, aqm* a) => ApiObjects.Share(result, a);
}
