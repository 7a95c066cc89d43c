using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The user's domain (company account) over its transaction bridge: status, recovery, groups, members.
	/// </summary>
	internal unsafe partial class WDomainHandlerTransactions : TransactionBridgeHandle, IDomainHandlerTransactions
	{
		public unsafe WDomainHandlerTransactions(Garrimex.Util.uj* p) : base(p)
		{
		}

		public override ISharedOwner<IConstDomainHandler, IDomainHandler> GetOwnedData()
		{
			Garrimex.Util.NativeDomainHandle owner;
			return Module1.WrapDomainHandler(Module1.DomainHandler_GetOwnedData(&owner, RequireNative()));
		}

		public virtual IConstSharedOwner<IStateRecord<DomainHandlerState, ADomainHandlerData>> GetStateRecord()
		{
			Garrimex.Util.us record;
			return Module1.WrapDomainHandlerStateRecord(Module1.DomainHandler_GetStateRecord(&record, RequireNative()));
		}

		public virtual IGarrimexError RefreshMyStatus(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DomainHandler_RefreshMyStatus(&r, RequireNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError RefreshDomainStatus(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DomainHandler_RefreshDomainStatus(&r, RequireNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError EnableRecovery(IProgressProvider pp, SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv secret;
			Module1.ToCppSecret(&secret, password);
			return Module1.WrapResult(Module1.DomainHandler_EnableRecovery(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &secret));
		}

		public virtual IGarrimexError DisableRecovery(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DomainHandler_DisableRecovery(&r, RequireNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError PromoteRecoveryAdmin(IProgressProvider pp, IRuntimeId userId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, userId.Id);
			return Module1.WrapResult(Module1.DomainHandler_PromoteRecoveryAdmin(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &id));
		}

		public virtual IGarrimexError DemoteRecoveryAdmin(IProgressProvider pp, IRuntimeId userId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, userId.Id);
			return Module1.WrapResult(Module1.DomainHandler_DemoteRecoveryAdmin(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &id));
		}

		public virtual IGarrimexError CreateGroup(IProgressProvider pp, string name, out IRuntimeId groupId)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, 0ul);
			Module1.ToCppString(&nativeName, name);
			Module1.DomainHandler_CreateGroup(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &nativeName, &id);
			Module1.hcd(&nativeName, true, 0u);
			groupId = new WRuntimeId(&id);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError InviteUsers(IProgressProvider pp, SortedSet<string> emailsToInvite, out IDictionary<string, Tuple<IGarrimexError, IRuntimeId>> invitedUsers)
		{
			Garrimex.Util.ResultBase r;
			int count = emailsToInvite.Count;
			std.fp* emails = Module1.ToCppStrings(emailsToInvite);
			var results = (Garrimex.Util.ResultBase*)Module1.@new((uint)(count * sizeof(Garrimex.Util.ResultBase)));
			var ids = (Garrimex.Util.RunTimeID*)Module1.@new((uint)(count * sizeof(Garrimex.Util.RunTimeID)));
			Module1.DomainHandler_InviteUsers(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), emails, (uint)count, results, ids);
			invitedUsers = new Dictionary<string, Tuple<IGarrimexError, IRuntimeId>>();
			int i = 0;
			foreach (string email in emailsToInvite)
			{
				invitedUsers[email] = Tuple.Create(Module1.WrapResult(results + i), (IRuntimeId)new WRuntimeId(ids + i));
				i++;
			}
			Module1.FreeCppStrings(emails, count);
			Module1.delete(results);
			Module1.delete(ids);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError KickUser(IProgressProvider pp, IRuntimeId userId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, userId.Id);
			return Module1.WrapResult(Module1.DomainHandler_KickUser(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &id));
		}

		public virtual IGarrimexError GetMemberHandler(IRuntimeId userId, out IDomainMemberHandlerTransactions domainMemberHandler)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.uk member = default(Garrimex.Util.uk);
			Module1.kzl(&id, userId.Id);
			Module1.DomainHandler_GetMemberHandler(&r, RequireNative(), &id, &member);
			domainMemberHandler = Module1.OpenDomainMemberHandlerTransactions(&member);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError ReplyToDomainInvitation(IProgressProvider pp, string recoveryCertFingerprint, bool accept)
		{
			Garrimex.Util.ResultBase r;
			std.fp fingerprint;
			Module1.ToCppString(&fingerprint, recoveryCertFingerprint);
			Module1.DomainHandler_ReplyToDomainInvitation(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &fingerprint, accept);
			Module1.hcd(&fingerprint, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError AcceptRecoveryAdminship(IProgressProvider pp, SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv secret;
			Module1.ToCppSecret(&secret, password);
			return Module1.WrapResult(Module1.DomainHandler_AcceptRecoveryAdminship(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &secret));
		}
	}

	/// <summary>
	/// A member of the user's domain (IDomainHandlerTransactions.GetMemberHandler) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WDomainMemberHandlerTransactions : MemberTransactionBridge, IDomainMemberHandlerTransactions
	{
		public unsafe WDomainMemberHandlerTransactions(Garrimex.Util.uk* p) : base(p)
		{
		}

		public override ISharedOwner<IConstDomainMemberHandler, IDomainMemberHandler> GetOwnedData()
		{
			Garrimex.Util.NativeDomainMemberHandle owner;
			return Module1.WrapDomainMemberHandler(Module1.DomainMember_GetOwnedData(&owner, RequireNative()));
		}

		public virtual IConstSharedOwner<IStateRecord<DomainMemberState, ADomainMemberHandlerData>> GetStateRecord()
		{
			Garrimex.Util.uo record;
			return Module1.WrapDomainMemberState(Module1.DomainMember_GetStateRecord(&record, RequireNative()));
		}

		public virtual IGarrimexError ChangePassword(IProgressProvider pp, SecureString newPassword, bool validateProfile)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv secret;
			Module1.ToCppSecret(&secret, newPassword);
			return Module1.WrapResult(Module1.DomainMember_ChangePassword(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &secret, validateProfile));
		}

		public virtual IGarrimexError RefreshDevices(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DomainMember_RefreshDevices(&r, RequireNative(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError RevokeDevice(IProgressProvider pp, IRuntimeId deviceId, bool wipe, bool validateProfile)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, deviceId.Id);
			return Module1.WrapResult(Module1.DomainMember_RevokeDevice(&r, RequireNative(), Module1.ToNativeProgressProvider(pp), &id, wipe, validateProfile));
		}
	}
}
