using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// A tresor (IConstTresorHandler.GetTresor) over its transaction bridge: its name, members and their invitations,
	/// encrypted and live links, activity wall, cloud browser, pinning and selective sync.
	/// </summary>
	internal unsafe partial class WTresorTransactions : TresorTransactionBridge, ITresorTransactions
	{
		public unsafe WTresorTransactions(Garrimex.Util.TransactionBridge* p) : base(p)
		{
		}

		public override ISharedOwner<IConstTresor, ITresor> GetOwnedData()
		{
			Garrimex.Util.NativeTresorHandle owner;
			return Module1.WrapTresor(Module1.Tresor_GetOwnedData(&owner, GetNative()));
		}

		public virtual IConstSharedOwner<IStateRecord<TresorState, ATresorData>> GetStateRecord()
		{
			Garrimex.Util.NativeTresor record;
			return new TresorStateOwner(Module1.Tresor_GetStateRecord(&record, GetNative()));
		}

		public virtual IGarrimexError Save()
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_Save(&r, GetNative()));
		}

		public virtual IGarrimexError Refresh(IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_Refresh(&r, GetNative(), Module1.ToNativeProgressProvider(icp)));
		}

		public virtual IGarrimexError RefreshTresorMetadata(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_RefreshTresorMetadata(&r, GetNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError StartMigration(IProgressProvider icp, IUserHandlerTransactions userHandler)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_StartMigration(&r, GetNative(), Module1.ToNativeProgressProvider(icp), ((UserTransactionBridge)userHandler).real()));
		}

		public virtual IGarrimexError RenameTresor(IProgressProvider pp, string newName)
		{
			return WithString(newName, (r, s) => Module1.Tresor_RenameTresor(r, GetNative(), Module1.ToNativeProgressProvider(pp), s));
		}

		public virtual IGarrimexError AliasTresor(IProgressProvider pp, string newAlias)
		{
			return WithString(newAlias, (r, s) => Module1.Tresor_AliasTresor(r, GetNative(), Module1.ToNativeProgressProvider(pp), s));
		}

		public virtual IGarrimexError CanInvite(IProgressProvider pp, TresorPermissionType permission)
		{
			return CanInvite(pp, null, permission);
		}

		public virtual IGarrimexError CanInvite(TresorPermissionType permission)
		{
			return CanInvite(null, null, permission);
		}

		public virtual IGarrimexError CanInvite(IProgressProvider pp, string invitedUserEmail, TresorPermissionType permission)
		{
			return WithString(invitedUserEmail, (r, s) => Module1.Tresor_CanInvite(r, GetNative(), Module1.ToNativeProgressProvider(pp), s, (int)permission));
		}

		public virtual IGarrimexError CanInvite(string invitedUserEmail, TresorPermissionType permission)
		{
			return CanInvite(null, invitedUserEmail, permission);
		}

		public virtual IGarrimexError CanChangeMemberPermission(IProgressProvider pp, IRuntimeId memberId, TresorPermissionType toPermission)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, memberId.Id);
			return Module1.WrapResult(Module1.Tresor_CanChangeMemberPermission(&r, GetNative(), Module1.ToNativeProgressProvider(pp), &id, (int)toPermission));
		}

		public virtual IGarrimexError CanChangeMemberPermission(IRuntimeId memberId, TresorPermissionType toPermission)
		{
			return CanChangeMemberPermission(null, memberId, toPermission);
		}

		public virtual IGarrimexError InviteUsers(IProgressProvider pp, IDictionary<string, TresorPermissionType> emailsToInvite, string message, out Dictionary<string, TresorPermissionType> noQuickInvite)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeMessage;
			std.fp* emails = Module1.ToCppStrings(emailsToInvite.Keys);
			var permissions = new int[emailsToInvite.Count];
			var noQuick = new bool[emailsToInvite.Count];
			int i = 0;
			foreach (TresorPermissionType permission in emailsToInvite.Values)
			{
				permissions[i++] = (int)permission;
			}
			Module1.ToCppString(&nativeMessage, message);
			fixed (int* p = permissions)
			fixed (bool* q = noQuick)
			{
				Module1.Tresor_InviteUsers(&r, GetNative(), Module1.ToNativeProgressProvider(pp), emails, p, (uint)permissions.Length, &nativeMessage, q);
			}
			Module1.FreeCppStrings(emails, emailsToInvite.Count);
			Module1.hcd(&nativeMessage, true, 0u);
			noQuickInvite = new Dictionary<string, TresorPermissionType>();
			i = 0;
			foreach (KeyValuePair<string, TresorPermissionType> invite in emailsToInvite)
			{
				if (noQuick[i++])
				{
					noQuickInvite[invite.Key] = invite.Value;
				}
			}
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError RemoveMember(IProgressProvider pp, IRuntimeId memberId)
		{
			return WithId(memberId, (r, id) => Module1.Tresor_RemoveMember(r, GetNative(), Module1.ToNativeProgressProvider(pp), id));
		}

		public virtual IGarrimexError ChangeOwner(IProgressProvider pp, IRuntimeId memberId)
		{
			return WithId(memberId, (r, id) => Module1.Tresor_ChangeOwner(r, GetNative(), Module1.ToNativeProgressProvider(pp), id));
		}

		public virtual IGarrimexError ChangeMemberPermission(IProgressProvider pp, IRuntimeId memberId, TresorPermissionType toPermission)
		{
			return WithId(memberId, (r, id) => Module1.Tresor_ChangeMemberPermission(r, GetNative(), Module1.ToNativeProgressProvider(pp), id, (int)toPermission));
		}

		public virtual IGarrimexError CreateInvitationLink(IProgressProvider pp, IDictionary<string, TresorPermissionType> constraints, string message, SecureString password, DateTime expirationTime, out IRuntimeId runtimeId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			std.fp nativeMessage;
			Garrimex.Util.fv secret;
			std.fp* keys = Module1.ToCppStrings(constraints.Keys);
			int[] permissions = ToPermissions(constraints.Values);
			Module1.kzl(&id, 0ul);
			Module1.ToCppString(&nativeMessage, message);
			Module1.ToCppSecret(&secret, password);
			fixed (int* p = permissions)
			{
				Module1.Tresor_CreateInvitationLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), keys, p, (uint)permissions.Length, &nativeMessage, &secret, Module1.ToNativeDateTime(expirationTime), &id);
			}
			Module1.FreeCppStrings(keys, constraints.Count);
			Module1.hcd(&nativeMessage, true, 0u);
			runtimeId = new WRuntimeId(&id);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError ModifyInvitationLink(IProgressProvider pp, IRuntimeId linkId, DateTime expirationTime, IDictionary<string, TresorPermissionType> constraints)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			std.fp* keys = Module1.ToCppStrings(constraints.Keys);
			int[] permissions = ToPermissions(constraints.Values);
			Module1.kzl(&id, linkId.Id);
			fixed (int* p = permissions)
			{
				Module1.Tresor_ModifyInvitationLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), &id, Module1.ToNativeDateTime(expirationTime), keys, p, (uint)permissions.Length);
			}
			Module1.FreeCppStrings(keys, constraints.Count);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError RemoveInvitationLink(IProgressProvider pp, IRuntimeId linkId)
		{
			return WithId(linkId, (r, id) => Module1.Tresor_RemoveInvitationLink(r, GetNative(), Module1.ToNativeProgressProvider(pp), id));
		}

		public virtual IActivityWallTransactions CreateActivityWall()
		{
			Garrimex.Util.aqn wall;
			return new WActivityWallTransactions(Module1.Tresor_CreateActivityWall(&wall, GetNative()));
		}

		public virtual ICloudBrowser GetCloudBrowser()
		{
			Garrimex.Util.ee browser;
			return new WCloudBrowser(Module1.Tresor_GetCloudBrowser(&browser, GetNative()));
		}

		public virtual IGarrimexError RefreshCloudBrowser(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_RefreshCloudBrowser(&r, GetNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError SetPinStatus(IProgressProvider pp, bool isPinned)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_SetPinStatus(&r, GetNative(), Module1.ToNativeProgressProvider(pp), isPinned));
		}

		public virtual IGarrimexError RefreshRmsUserStates(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Tresor_RefreshRmsUserStates(&r, GetNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError SetSelectiveSyncMap(IProgressProvider pp, IDictionary<string, KeyValuePair<bool, bool>> selectiveSyncMap)
		{
			Garrimex.Util.ResultBase r;
			std.fp* paths = Module1.ToCppStrings(selectiveSyncMap.Keys);
			var flags = new bool[selectiveSyncMap.Count * 2];
			int i = 0;
			foreach (KeyValuePair<bool, bool> flag in selectiveSyncMap.Values)
			{
				flags[i++] = flag.Key;
				flags[i++] = flag.Value;
			}
			fixed (bool* p = flags)
			{
				Module1.Tresor_SetSelectiveSyncMap(&r, GetNative(), Module1.ToNativeProgressProvider(pp), paths, p, (uint)selectiveSyncMap.Count);
			}
			Module1.FreeCppStrings(paths, selectiveSyncMap.Count);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError RemoveEncryptedLink(IProgressProvider pp, IRuntimeId linkId)
		{
			return WithId(linkId, (r, id) => Module1.Tresor_RemoveEncryptedLink(r, GetNative(), Module1.ToNativeProgressProvider(pp), id));
		}

		public virtual IGarrimexError ModifyEncryptedLink(IProgressProvider pp, IRuntimeId linkId, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit)
		{
			return WithId(linkId, (r, id) => Module1.Tresor_ModifyEncryptedLink(r, GetNative(), Module1.ToNativeProgressProvider(pp), id, hasExpirationTime, Module1.ToNativeDateTime(expirationDate), downloadLimit));
		}

		public virtual IGarrimexError CreateEncryptedLink(IProgressProvider pp, IFileTransactions file, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit, SecureString message, SecureString password, out IRuntimeId newLinkId, out bool existingShare)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.fv nativeMessage, secret;
			bool existing = false;
			Module1.kzl(&id, 0ul);
			Module1.ToCppSecret(&nativeMessage, message);
			Module1.ToCppSecret(&secret, password);
			Module1.Tresor_CreateEncryptedLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), ((FileTransactionBridge)file).real(), hasExpirationTime, Module1.ToNativeDateTime(expirationDate), downloadLimit, &nativeMessage, &secret, &id, &existing);
			newLinkId = new WRuntimeId(&id);
			existingShare = existing;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CanUploadAndCreateEncryptedLink(IProgressProvider pp, string fileFsPath)
		{
			return WithString(fileFsPath, (r, s) => Module1.Tresor_CanUploadAndCreateEncryptedLink(r, GetNative(), Module1.ToNativeProgressProvider(pp), s));
		}

		public virtual IGarrimexError CanCreateEncryptedLink(IProgressProvider pp, IFileTransactions file, out bool isExistingShare, out IRuntimeId newLinkId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			bool existing = false;
			Module1.kzl(&id, 0ul);
			Module1.Tresor_CanCreateEncryptedLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), ((FileTransactionBridge)file).real(), &existing, &id);
			isExistingShare = existing;
			newLinkId = new WRuntimeId(&id);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CreateLiveLink(IProgressProvider pp, string relPath, out bool alreadyExists, out IRuntimeId createdLinkId, out IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> linkData)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.LiveLinkOwnerNative owner = default(Garrimex.Util.LiveLinkOwnerNative);
			std.fp path;
			bool exists = false;
			Module1.kzl(&id, 0ul);
			Module1.ToCppString(&path, relPath);
			Module1.Tresor_CreateLiveLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), &path, &exists, &id, &owner);
			Module1.hcd(&path, true, 0u);
			alreadyExists = exists;
			createdLinkId = new WRuntimeId(&id);
			linkData = Module1.kdm(&r) ? null : new LiveLinkSharedOwner(&owner);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError InitLiveLink(IProgressProvider pp, IRuntimeId linkId, bool hasExpirationDate, DateTime expirationDate, bool hasUsageLimit, uint usageLimit, SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.fv secret;
			Module1.kzl(&id, linkId.Id);
			Module1.ToCppSecret(&secret, password);
			return Module1.WrapResult(Module1.Tresor_InitLiveLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), &id, hasExpirationDate, Module1.ToNativeDateTime(expirationDate), hasUsageLimit, usageLimit, &secret));
		}

		public virtual IGarrimexError ModifyLiveLink(IProgressProvider pp, IRuntimeId linkId, bool changePassword, SecureString newPassword, bool hasExpirationDate, DateTime expirationDate, bool hasUsageLimit, uint usageLimit)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.fv secret;
			Module1.kzl(&id, linkId.Id);
			Module1.ToCppSecret(&secret, newPassword);
			return Module1.WrapResult(Module1.Tresor_ModifyLiveLink(&r, GetNative(), Module1.ToNativeProgressProvider(pp), &id, changePassword, &secret, hasExpirationDate, Module1.ToNativeDateTime(expirationDate), hasUsageLimit, usageLimit));
		}

		public virtual IGarrimexError RemoveLiveLink(IProgressProvider pp, IRuntimeId linkId)
		{
			return WithId(linkId, (r, id) => Module1.Tresor_RemoveLiveLink(r, GetNative(), Module1.ToNativeProgressProvider(pp), id));
		}

		private unsafe delegate void CoreCall<T>(Garrimex.Util.ResultBase* result, T* argument) where T : unmanaged;

		// a core call on one string or id of the tresor, its result as the API's error
		private static unsafe IGarrimexError WithString(string value, CoreCall<std.fp> call)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeValue;
			Module1.ToCppString(&nativeValue, value);
			call(&r, &nativeValue);
			Module1.hcd(&nativeValue, true, 0u);
			return Module1.WrapResult(&r);
		}

		private static unsafe IGarrimexError WithId(IRuntimeId value, CoreCall<Garrimex.Util.RunTimeID> call)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, value.Id);
			call(&r, &id);
			return Module1.WrapResult(&r);
		}

		private static int[] ToPermissions(ICollection<TresorPermissionType> values)
		{
			var permissions = new int[values.Count];
			int i = 0;
			foreach (TresorPermissionType permission in values)
			{
				permissions[i++] = (int)permission;
			}
			return permissions;
		}
	}
}
