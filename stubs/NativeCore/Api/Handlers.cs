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
	// auth handler (Garrimex::API::AuthHandler)
	internal static unsafe bwv* AuthHandler_GetStateRecord(bwv* result, bwt* a) => ApiObjects.Live(result);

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
	internal static unsafe R* DomainHandler_InviteUser(R* result, uj* a, PP* pp, std.fp* email, RunTimeID* userId) => Offline.Error(result);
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
