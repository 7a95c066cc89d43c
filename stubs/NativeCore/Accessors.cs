// Stand-in for the absent core engine's accessors behind 001's wrappers: the read and write locks of a shared owner,
// the object under a lock, the shared owner of a transaction bridge, and the events of state records and sets.
// A lock or owner is another handle on the same live core object; the events keep their handlers registered, and
// the stand-in core never raises them, since its cloud can't be reached (nothing changes state).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DotNetApiInterface.Enums;
using NativeCore;

internal partial class Module1
{
	private static readonly Dictionary<IntPtr, List<Delegate>> handlers = new Dictionary<IntPtr, List<Delegate>>();

	// Garrimex::Util::SharedOwner<T>::GetReadLock / GetWriteLock: a lock handle on the owner's core object
	internal static unsafe T* SharedOwner_GetReadLock<T>(T* result, void* owner) where T : unmanaged => Handle(result, owner);
	internal static unsafe T* SharedOwner_GetWriteLock<T>(T* result, void* owner) where T : unmanaged => Handle(result, owner);

	// Garrimex::Util::TransactionBridge<T>::GetOwnedData: the shared owner of the bridge's core object
	internal static unsafe T* Bridge_GetOwnedData<T>(T* result, void* bridge) where T : unmanaged => Handle(result, bridge);

	// Lock<T>::operator->: the locked core object
	internal static unsafe void* Lock_GetObject(void* handle) => handle == null ? null : *(void**)handle;

	// StateRecord<...>::OnChanged / OnProgressChanged, SetWithEvent<T>::OnElementInserted / BeforeElementDeleted
	internal static unsafe Garrimex.Util.Connection* StateRecord_OnChanged(Garrimex.Util.Connection* result, void* record, Delegate handler) => Connect(result, record, handler);
	internal static unsafe Garrimex.Util.Connection* StateRecord_OnProgressChanged(Garrimex.Util.Connection* result, void* record, Delegate handler) => Connect(result, record, handler);
	internal static unsafe Garrimex.Util.Connection* Set_OnElementInserted(Garrimex.Util.Connection* result, void* set, Delegate handler) => Connect(result, set, handler);
	internal static unsafe Garrimex.Util.Connection* Set_BeforeElementDeleted(Garrimex.Util.Connection* result, void* set, Delegate handler) => Connect(result, set, handler);

	// Garrimex::Util::Connection::connected(): until Disconnect clears it
	internal static unsafe bool Connection_IsConnected(Garrimex.Util.Connection* a) => !Native.IsNull(a);

	private static unsafe T* Handle<T>(T* result, void* source) where T : unmanaged
	{
		Native.Clear(result, sizeof(T));
		*(void**)result = source == null ? null : *(void**)source;
		return result;
	}

	// the connection is a live core object; the handler stays registered with the object it listens to
	private static unsafe Garrimex.Util.Connection* Connect(Garrimex.Util.Connection* result, void* source, Delegate handler)
	{
		IntPtr key = (IntPtr)source;
		lock (handlers) {
			List<Delegate> list;
			if (!handlers.TryGetValue(key, out list))
				handlers[key] = list = new List<Delegate>();
			list.Add(handler);
		}
		*(void**)result = Offline.Object(Offline.CoreObjectSize);
		return result;
	}
}

// What the objects under the locks hold: the stand-in core has nothing from its cloud, so its sets and maps are empty
// (the live core object itself, zeroed), its state record is the object's own, and what it may do is nothing.
internal partial class Module1
{
	internal static unsafe T* Object_GetStateRecord<T>(T* result, void* handle) where T : unmanaged => Handle(result, handle);
	internal static unsafe Garrimex.Util.aqo* ActivityWall_GetActivityGroups(void* handle) => (Garrimex.Util.aqo*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.aqo* RecentsWall_GetActivities(void* handle) => (Garrimex.Util.aqo*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.ek* SyncStateMap_GetInvalidRelPathList(void* handle) => (Garrimex.Util.ek*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.RoamingProfileNativeRecord* UserHandler_GetContacts(void* handle) => (Garrimex.Util.RoamingProfileNativeRecord*)Lock_GetObject(handle);
	internal static unsafe bool RoamingProfile_CanLeaveTresor(void* handle, Garrimex.Util.RunTimeID* tresorId) => Offline.Result<bool>();
	internal static unsafe bool RoamingProfile_CanDeleteTresor(void* handle, Garrimex.Util.RunTimeID* tresorId) => Offline.Result<bool>();

	// the global profile's bandwidth limits: the stand-in core transfers nothing, so there is nothing to limit
	internal static unsafe void GlobalProfile_SetSimpleBandwidthLimit(void* handle, Garrimex.Util.BandwidthSettings* limits) => Offline.Call();
	internal static unsafe void GlobalProfile_SetBandwidthLimitSchedulerEnabled(void* handle, bool isEnabled) => Offline.Call();
	internal static unsafe Garrimex.Util.ResultBase* GlobalProfile_SetBandwidthLimitForInterval(Garrimex.Util.ResultBase* result, void* handle, uint day, uint hour, bool enable) => ApiObjects.NoError(result);
}

// A tresor under its lock (Garrimex::API::Tresor): members, links, users and permissions come from the cloud, so the
// stand-in's are empty and what needs them is refused with the core's error; its additional data stays on this machine.
internal partial class Module1
{
	private static readonly Dictionary<IntPtr, Dictionary<string, System.Security.SecureString>> tresorData = new Dictionary<IntPtr, Dictionary<string, System.Security.SecureString>>();

	internal static unsafe Garrimex.Util.ResultBase* Tresor_CanChangeOwner(Garrimex.Util.ResultBase* result, Garrimex.Util.Lock* a, Garrimex.Util.RunTimeID* memberId) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Tresor_CanRemoveMember(Garrimex.Util.ResultBase* result, Garrimex.Util.Lock* a, Garrimex.Util.RunTimeID* memberId) => Offline.Error(result);
	internal static unsafe bool Tresor_CanDeleteTresor(Garrimex.Util.Lock* a) => Offline.Result<bool>();
	internal static unsafe bool Tresor_CanLeaveTresor(Garrimex.Util.Lock* a) => Offline.Result<bool>();
	internal static unsafe bool Tresor_CanRenameTresor(Garrimex.Util.Lock* a) => Offline.Result<bool>();
	internal static unsafe DotNetApiInterface.Enums.PermissionType Tresor_GetMyPermission(Garrimex.Util.Lock* a) => Offline.Result<DotNetApiInterface.Enums.PermissionType>();
	internal static unsafe Garrimex.Util.ResultBase* Tresor_GetController(Garrimex.Util.ResultBase* result, Garrimex.Util.Lock* a, Garrimex.Util.TransactionBridgeNative* controller)
	{
		Native.Clear(controller, sizeof(Garrimex.Util.TransactionBridgeNative));
		return Offline.Error(result);
	}

	internal static unsafe Garrimex.Util.EncryptedLinkMapNative* Tresor_GetEncryptedLinks(Garrimex.Util.Lock* a) => (Garrimex.Util.EncryptedLinkMapNative*)Lock_GetObject(a);
	internal static unsafe Garrimex.Util.InvitationLinkMapNative* Tresor_GetInvitationLinks(Garrimex.Util.Lock* a) => (Garrimex.Util.InvitationLinkMapNative*)Lock_GetObject(a);
	internal static unsafe Garrimex.Util.LiveLinkMapNative* Tresor_GetLiveLinks(Garrimex.Util.Lock* a) => (Garrimex.Util.LiveLinkMapNative*)Lock_GetObject(a);
	internal static unsafe Garrimex.Util.MembershipStateMapNative* Tresor_GetMembers(Garrimex.Util.Lock* a) => (Garrimex.Util.MembershipStateMapNative*)Lock_GetObject(a);
	internal static unsafe Dictionary<string, DotNetApiInterface.AUserData> Tresor_GetReadyUserList(Garrimex.Util.Lock* a) => new Dictionary<string, DotNetApiInterface.AUserData>();
	internal static unsafe IDictionary<string, KeyValuePair<bool, bool>> Tresor_GetSelectiveSyncMap(Garrimex.Util.Lock* a) => new Dictionary<string, KeyValuePair<bool, bool>>();
	internal static unsafe Garrimex.Util.Connection* Tresor_OnReadyUserListChanged(Garrimex.Util.Connection* result, Garrimex.Util.Lock* a, Delegate handler) => Connect(result, Lock_GetObject(a), handler);

	internal static unsafe Garrimex.Util.fv* Tresor_GetAdditionalData(Garrimex.Util.fv* result, Garrimex.Util.Lock* a, std.fp* key)
	{
		System.Security.SecureString data = null;
		lock (tresorData) {
			Dictionary<string, System.Security.SecureString> all;
			if (tresorData.TryGetValue((IntPtr)Lock_GetObject(a), out all))
				all.TryGetValue(Native.ReadString(key), out data);
		}
		return Native.WriteSecret(result, data);
	}

	internal static unsafe void Tresor_SetAdditionalData(Garrimex.Util.Lock* a, std.fp* key, Garrimex.Util.fv* data)
	{
		lock (tresorData) {
			Dictionary<string, System.Security.SecureString> all;
			if (!tresorData.TryGetValue((IntPtr)Lock_GetObject(a), out all))
				tresorData[(IntPtr)Lock_GetObject(a)] = all = new Dictionary<string, System.Security.SecureString>();
			all[Native.ReadString(key)] = Native.ReadSecret(data);
		}
	}
}

// The validator (Garrimex::API::Validator): its checks need no cloud, so the stand-in makes them by plain rules. An address
// is local@domain.tld; a user, device or tresor name is non-empty and holds no character that a folder name can't; a
// relative path is such names joined by '/'; a file-system path is rooted and holds no character a path can't. A password
// is invalid when empty and weak while it misses the criteria (8 characters, a lower-case and an upper-case letter, a
// digit); past them it rates fair, good when it has 12 characters or other kinds of characters too, great with both.
internal partial class Module1
{
	private const string DomainPattern = @"([^@\s.]+\.)+[^@\s.]{2,}";

	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateUserName(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* first, std.fp* last) => Validation(result, IsName(Native.ReadString(first)) && IsName(Native.ReadString(last)), GarrimexErrorCode.ValidationUsernameInvalid);
	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateDeviceName(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* name) => Validation(result, IsName(Native.ReadString(name)), GarrimexErrorCode.ValidationDeviceNameInvalid);
	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateTresorName(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* name) => Validation(result, IsName(Native.ReadString(name)), GarrimexErrorCode.ValidationTresorNameInvalid);
	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateEmailAddress(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* email) => Validation(result, Regex.IsMatch(Native.ReadString(email), @"^[^@\s]+@" + DomainPattern + "$"), GarrimexErrorCode.ValidationEmailInvalid);
	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateDomain(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* domain) => Validation(result, Regex.IsMatch(Native.ReadString(domain), "^" + DomainPattern + "$"), GarrimexErrorCode.ValidationDomainInvalid);
	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateRelPath(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* relPath) => Validation(result, Array.TrueForAll(Native.ReadString(relPath).Split('/'), IsName), GarrimexErrorCode.PathInvalidRelPathError);
	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidateFSPath(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, std.fp* fsPath) => Validation(result, Native.ReadString(fsPath).IndexOfAny(Path.GetInvalidPathChars()) < 0 && Path.IsPathRooted(Native.ReadString(fsPath)), GarrimexErrorCode.PathWeirdWindowsPathError);

	internal static unsafe Garrimex.Util.ResultBase* Validator_ValidatePassword(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeValidator* a, Garrimex.Util.fv* password, Garrimex.API.APasswordValidationResult* validationResult)
	{
		string text = new System.Net.NetworkCredential(string.Empty, Native.ReadSecret(password)).Password;
		int upper = text.Count(char.IsUpper), lower = text.Count(char.IsLower), digits = text.Count(char.IsDigit);
		bool isLong = text.Length >= 12, hasOthers = text.Length > upper + lower + digits;
		Native.Clear(validationResult, sizeof(Garrimex.API.APasswordValidationResult));
		validationResult->criteria = new Garrimex.API.APasswordCriteria { _actual_character_count = text.Length, _minimum_character_count = 8, _actual_uppercase_character_count = upper, _actual_lowercase_character_count = lower,
			_actual_digit_count = digits, _minimum_uppercase_character_count = 1, _minimum_lowercase_character_count = 1, _minimum_digit_count = 1 };
		if (text.Length < 8 || upper == 0 || lower == 0 || digits == 0)
			validationResult->strength = (int)PasswordStrength.Weak;
		else
			validationResult->strength = (int)(isLong && hasOthers ? PasswordStrength.Great : isLong || hasOthers ? PasswordStrength.Good : PasswordStrength.Fair);
		return Validation(result, text.Length > 0, GarrimexErrorCode.ValidationPasswordInvalid);
	}

	// the characters that a Windows folder name can't hold (Mono's Path.GetInvalidFileNameChars knows only '/' and NUL)
	private static bool IsName(string name) => name.Trim('.', ' ').Length > 0 && name.IndexOfAny("\\/:*?\"<>|".ToCharArray()) < 0 && !name.Any(char.IsControl);

	// a failed check: the core's error, its text starting with the code's name, which the GUI reads back
	private static unsafe Garrimex.Util.ResultBase* Validation(Garrimex.Util.ResultBase* result, bool valid, GarrimexErrorCode code)
	{
		if (valid)
			return ApiObjects.NoError(result);
		result->hasError = 1;
		result->error.code = (int)code;
		Native.WriteString(&result->error.message, code + ": the entry is not valid.");
		return result;
	}
}

// The local profile (Garrimex::API::LocalProfile): the tresors mounted on this machine (none on the stand-in core, as
// none can be fetched from the cloud) and its additional data, which it keeps on this machine.
internal partial class Module1
{
	private static readonly Dictionary<string, byte[]> localProfileData = new Dictionary<string, byte[]>();

	internal static Dictionary<string, byte[]> LocalProfile_AdditionalData() => localProfileData;
	internal static unsafe Garrimex.Util.ResultBase* LocalProfile_CanMountPath(Garrimex.Util.ResultBase* result, std.fp* mountPath) => Offline.Error(result);
	internal static unsafe bool LocalProfile_GetController(Garrimex.Util.RunTimeID* tresorId, Garrimex.Util.TransactionBridgeNative* controller)
	{
		Native.Clear(controller, sizeof(Garrimex.Util.TransactionBridgeNative));
		return false;
	}

	internal static unsafe uint LocalProfile_GetPermittedTresorOperation(Garrimex.Util.RunTimeID* tresorId) => Offline.Result<uint>();
	internal static unsafe bool LocalProfile_IsTresorOperationPermitted(int operation, Garrimex.Util.RunTimeID* tresorId) => Offline.Result<bool>();
	internal static unsafe Garrimex.Util.RunTimeID* LocalProfile_GetTresorIDFromLocalPath(Garrimex.Util.RunTimeID* result, std.fp* localPath, std.fp* relPath)
	{
		kzl(result, 0ul);
		Native.WriteString(relPath, null);
		return result;
	}

	internal static unsafe Garrimex.Util.Connection* LocalProfile_OnLocalStateChanged(Garrimex.Util.Connection* result, Delegate handler) => Connect(result, null, handler);
	internal static unsafe bool LocalProfile_AddPushHint(std.fp* hint) => Offline.Result<bool>();
}

// The registration handler of the old API (Garrimex::API::RegistrationHandler): sign-in, registration and cloud info
// need the cloud, so they answer with the core's error, and the cloud info is empty; no profile directory is set up.
internal partial class Module1
{
	internal static unsafe Garrimex.Util.ResultBase* Registration_GetLoginUrl(Garrimex.Util.ResultBase* result, std.fp* loginUrl) => UrlError(result, loginUrl);
	internal static unsafe Garrimex.Util.ResultBase* Registration_GetLoginUrl(Garrimex.Util.ResultBase* result, Garrimex.Util.fv* password, std.fp* loginUrl) => UrlError(result, loginUrl);
	internal static unsafe Garrimex.Util.ResultBase* Registration_GetLoginUrl(Garrimex.Util.ResultBase* result, std.fp* userEmail, Garrimex.Util.fv* password, std.fp* loginUrl) => UrlError(result, loginUrl);
	internal static unsafe Garrimex.Util.ResultBase* Registration_LoginWithMasterkey(Garrimex.Util.ResultBase* result, std.fp* userEmail, byte[] masterKey) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_LoginWithPassword(Garrimex.Util.ResultBase* result, std.fp* userEmail, Garrimex.Util.fv* password) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_Logout(Garrimex.Util.ResultBase* result) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_PrepareRegister(Garrimex.Util.ResultBase* result) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_RegisterUser(Garrimex.Util.ResultBase* result, std.fp* userEmail, Garrimex.Util.fv* password, std.fp* firstName, std.fp* lastName, std.fp* invitationId, std.fp* referralId) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_SendDeletionEmail(Garrimex.Util.ResultBase* result, std.fp* userEmail) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_VerifyCheck(Garrimex.Util.ResultBase* result, Garrimex.Util.fv* password) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_VerifyCode(Garrimex.Util.ResultBase* result, std.fp* verifyCode, Garrimex.Util.fv* password) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* Registration_VerifyResend(Garrimex.Util.ResultBase* result, Garrimex.Util.fv* password) => Offline.Error(result);
	internal static unsafe Garrimex.API.CloudInfo* Registration_GetCloudInfo(int refreshMode) => (Garrimex.API.CloudInfo*)Offline.Object(Offline.CoreObjectSize + 128);
	internal static unsafe std.fp* Registration_GetProfileDirectory(std.fp* directory) => Native.WriteString(directory, null);
	internal static unsafe std.fp* Registration_GetUserProfileDirectory(std.fp* directory, std.fp* userEmail) => Native.WriteString(directory, null);

	private static unsafe Garrimex.Util.ResultBase* UrlError(Garrimex.Util.ResultBase* result, std.fp* loginUrl)
	{
		Native.WriteString(loginUrl, null);
		return Offline.Error(result);
	}
}

// The log system (Garrimex::API::LogSystem): its config at the start of its core object and its settings at +256,
// which it keeps; what it would log or send goes to the cloud, which the stand-in core can't reach.
internal partial class Module1
{
	internal static unsafe Garrimex.Util.LogConfig* LogSystem_GetConfig(Garrimex.Util.ajl* a) => (Garrimex.Util.LogConfig*)Lock_GetObject(a);
	internal static unsafe Garrimex.API.LogSystemSettings* LogSystem_GetSettings(Garrimex.Util.ajl* a) => (Garrimex.API.LogSystemSettings*)((byte*)Lock_GetObject(a) + 256);
	internal static unsafe void LogSystem_SetSettings(Garrimex.Util.ajl* a, Garrimex.API.LogSystemSettings* settings) => Native.Copy(LogSystem_GetSettings(a), settings, sizeof(Garrimex.API.LogSystemSettings));
	internal static unsafe void LogSystem_Log(Garrimex.Util.ajl* a, int severity, int errorCode, std.fp* message) => Offline.Call();
	internal static unsafe Garrimex.Util.ResultBase* LogSystem_LogEvent(Garrimex.Util.ResultBase* result, Garrimex.Util.ajl* a, std.fp* eventName, std.fp* keys, std.fp* values, uint count) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* LogSystem_LogMetric(Garrimex.Util.ResultBase* result, Garrimex.Util.ajl* a, std.fp* eventName, uint count, double avg, double min, double max, std.fp* keys, std.fp* values, uint propertyCount) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* LogSystem_LogPageView(Garrimex.Util.ResultBase* result, Garrimex.Util.ajl* a, std.fp* pageName, double seconds, std.fp* keys, std.fp* values, uint count) => Offline.Error(result);
	internal static unsafe Garrimex.Util.ResultBase* LogSystem_SendLogs(Garrimex.Util.ResultBase* result, Garrimex.Util.ajl* a, Garrimex.Util.ProgressProvider* pp) => Offline.Error(result);
	internal static unsafe void LogSystem_SetDeviceModelInfo(Garrimex.Util.ajl* a, std.fp* model, std.bva* screenResolution) => Offline.Call();
	internal static unsafe void LogSystem_SetDeviceNetworkInfo(Garrimex.Util.ajl* a, std.fp* network) => Offline.Call();
	internal static unsafe void LogSystem_SetDeviceOsInfo(Garrimex.Util.ajl* a, std.fp* osVersion, std.fp* language, std.fp* locale) => Offline.Call();
}

// Runtime events (std::pair<RunTimeID, std::string>: the id at +0, the name at +8), the path searcher, task
// batches and the disk sentinel of the stand-in core: no search hit (the tresor's files are in the cloud),
// no task is ever running, so every batch is finished, and the disk is watched by nothing.
internal partial class Module1
{
	internal static unsafe Garrimex.Util.RunTimeID* RuntimeEvent_GetId(Garrimex.Util.NativeRuntimeEvent* a) => (Garrimex.Util.RunTimeID*)a;
	internal static unsafe std.fp* RuntimeEvent_GetName(Garrimex.Util.NativeRuntimeEvent* a) => (std.fp*)((byte*)a + 8);

	internal static unsafe Garrimex.Util.SetWithEvent* RelPathSearcher_GetResults(Garrimex.Util.RelPathSearcher* a) => (Garrimex.Util.SetWithEvent*)Lock_GetObject(a);
	internal static unsafe void RelPathSearcher_Search(Garrimex.Util.RelPathSearcher* a, Garrimex.Util.ProgressProvider* pp) => Offline.Call();

	internal static unsafe void TaskBatch_Interrupt(Garrimex.Util.ef* a) => Offline.Call();
	internal static unsafe bool TaskBatch_IsFinished(Garrimex.Util.ef* a) => true;
	internal static unsafe void TaskBatch_Join(Garrimex.Util.ef* a) => Offline.Call();
	internal static unsafe bool TaskBatch_Join(Garrimex.Util.ef* a, double milliseconds) => TaskBatch_IsFinished(a);
	internal static unsafe Garrimex.Util.Connection* TaskBatch_OnFinished(Garrimex.Util.Connection* result, Garrimex.Util.ef* a, Delegate handler) => Connect(result, Lock_GetObject(a), handler);

	internal static unsafe Garrimex.Util.ResultBase* DiskSentinel_IsAssocDirDeleted(Garrimex.Util.ResultBase* result, Garrimex.Util.btz* a, bool* deleted)
	{
		*deleted = Offline.Result<bool>();
		return ApiObjects.NoError(result);
	}

	internal static unsafe Garrimex.Util.ResultBase* DiskSentinel_IsDiskNearlyFull(Garrimex.Util.ResultBase* result, Garrimex.Util.btz* a, bool* full)
	{
		*full = Offline.Result<bool>();
		return ApiObjects.NoError(result);
	}
}

// A file or directory under its lock (Garrimex::API::File, Directory): its metadata and children come from the
// cloud, so the stand-in's are empty (size, version 0, no thumbnail, time 0, no children).
internal partial class Module1
{
	internal static unsafe bool File_CanHaveThumbnail(Garrimex.Util.NativeFile* a) => Offline.Result<bool>();
	internal static unsafe ulong File_GetFileSize(Garrimex.Util.NativeFile* a) => Offline.Result<ulong>();
	internal static unsafe Garrimex.Util.DateTime* File_GetTimestamp(Garrimex.Util.NativeFile* a) => (Garrimex.Util.DateTime*)Lock_GetObject(a);
	internal static unsafe ulong File_GetVersion(Garrimex.Util.NativeFile* a) => Offline.Result<ulong>();
	internal static unsafe Tuple<string, DotNetApiInterface.Enums.PathType>[] Directory_GetChildrenNames(Garrimex.Util.NativeDirectory* a) => new Tuple<string, DotNetApiInterface.Enums.PathType>[0];
}

// The items of the core's state-record maps and sets with events: the stand-in core never fills one.
internal partial class Module1
{
	internal static unsafe IDictionary<K, V> StateRecordMap_Items<K, V>(void* map) => new Dictionary<K, V>();
	internal static unsafe SortedSet<T> Set_Items<T>(void* set) => new SortedSet<T>();
}

// The tresor handler under its lock (Garrimex::API::TresorHandler): its tresors are known from the cloud, so the
// stand-in's map is empty and a tresor or a local path's tresor is not found (the core's error); state records.
internal partial class Module1
{
	internal static unsafe Garrimex.Util.aqo* TresorHandler_GetTresorStates(void* handle) => (Garrimex.Util.aqo*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.ResultBase* TresorHandler_GetTresor(Garrimex.Util.ResultBase* result, void* handle, Garrimex.Util.RunTimeID* tresorId, Garrimex.Util.TransactionBridge* tresor)
	{
		Native.Clear(tresor, sizeof(Garrimex.Util.TransactionBridge));
		return Offline.Error(result);
	}

	internal static unsafe Garrimex.Util.ResultBase* TresorHandler_GetTresorIDFromLocalPath(Garrimex.Util.ResultBase* result, void* handle, std.fp* localPath, Garrimex.Util.RunTimeID* tresorId, std.fp* relPath)
	{
		kzl(tresorId, 0ul);
		Native.WriteString(relPath, null);
		return Offline.Error(result);
	}

	// StateRecord<State, ...>::GetState / GetLastStableState / TransactionStates of a record without named functions
	internal static unsafe S StateRecord_GetState<S>(Garrimex.Util.StateRecordBase* a) where S : unmanaged => Offline.Result<S>();
	internal static unsafe S StateRecord_GetLastStableState<S>(Garrimex.Util.StateRecordBase* a) where S : unmanaged => Offline.Result<S>();
	internal static unsafe S[] StateRecord_TransactionStates<S>(Garrimex.Util.StateRecordBase* a) where S : unmanaged => Native.ToArray<S>(Offline.States<S>());

	// the message handler of the old API (Garrimex::API::MessageHandler): its state record
	internal static unsafe Garrimex.Util.aqp* MessageHandler_GetStateRecord(Garrimex.Util.aqp* result)
	{
		Native.Clear(result, sizeof(Garrimex.Util.aqp));
		*(void**)result = Offline.Object(Offline.CoreObjectSize);
		return result;
	}
}

// The old API's registration handler under its lock, and the generic state info of its records: no operation is
// permitted and no roaming profile exists before a sign-in, which the stand-in core can't make; no unhandled error.
internal partial class Module1
{
	private static unsafe readonly IntPtr registrationHandler = (IntPtr)Offline.Object(Offline.CoreObjectSize);

	internal static unsafe Garrimex.Util.aqt* Registration_Lock(Garrimex.Util.aqt* result)
	{
		Native.Clear(result, sizeof(Garrimex.Util.aqt));
		*(IntPtr*)result = registrationHandler;
		return result;
	}

	internal static unsafe uint Registration_GetPermittedOperations(Garrimex.Util.aqt* a) => Offline.Result<uint>();
	internal static unsafe bool Registration_IsOperationPermitted(Garrimex.Util.aqt* a, int operation) => Offline.Result<bool>();
	internal static unsafe bool Registration_GetRoamingProfile(Garrimex.Util.aqt* a, Garrimex.Util.brn* profile)
	{
		Native.Clear(profile, sizeof(Garrimex.Util.brn));
		return false;
	}

	internal static unsafe bool StateRecord_IsStable(Garrimex.Util.StateRecordBase* a) => Offline.Result<bool>();
	internal static unsafe List<KeyValuePair<ulong, DotNetApiInterface.IGarrimexError>> StateRecord_GetUnhandledErrors(Garrimex.Util.StateRecordBase* a) => new List<KeyValuePair<ulong, DotNetApiInterface.IGarrimexError>>();
}
