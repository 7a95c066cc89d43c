using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WTresor.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class WTresor
	{
		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IConstTresor.CanChangeOwner(global::DotNetApiInterface.IRuntimeId memberId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, memberId.Id);
			return Module1.WrapResult(Module1.Tresor_CanChangeOwner(&r, this.nativeObject, &id));
		}

		bool global::DotNetApiInterface.IConstTresor.CanDeleteTresor()
		{
			return Module1.Tresor_CanDeleteTresor(this.nativeObject);
		}

		bool global::DotNetApiInterface.IConstTresor.CanLeaveTresor()
		{
			return Module1.Tresor_CanLeaveTresor(this.nativeObject);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IConstTresor.CanRemoveMember(global::DotNetApiInterface.IRuntimeId memberId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, memberId.Id);
			return Module1.WrapResult(Module1.Tresor_CanRemoveMember(&r, this.nativeObject, &id));
		}

		bool global::DotNetApiInterface.IConstTresor.CanRenameTresor()
		{
			return Module1.Tresor_CanRenameTresor(this.nativeObject);
		}

		global::System.Security.SecureString global::DotNetApiInterface.IConstTresor.GetAdditionalData(global::System.String key)
		{
			std.fp nativeKey;
			Garrimex.Util.fv data;
			Module1.ToCppString(&nativeKey, key);
			var result = Module1.gzp(Module1.Tresor_GetAdditionalData(&data, this.nativeObject, &nativeKey));
			Module1.hcd(&nativeKey, true, 0u);
			return result;
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IConstTresor.GetController(out global::DotNetApiInterface.IControllerTransactions controller)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.TransactionBridgeNative nativeController;
			Module1.Tresor_GetController(&r, this.nativeObject, &nativeController);
			controller = Module1.kdm(&r) ? null : new WControllerTransactions(&nativeController);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LinkState, global::DotNetApiInterface.AEncryptedLinkData>> global::DotNetApiInterface.IConstTresor.GetEncryptedLinks()
		{
			return new EncryptedLinkStateMap(Module1.Tresor_GetEncryptedLinks(this.nativeObject));
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LinkState, global::DotNetApiInterface.AInvitationLinkData>> global::DotNetApiInterface.IConstTresor.GetInvitationLinks()
		{
			return new InvitationLinkStateMap(Module1.Tresor_GetInvitationLinks(this.nativeObject));
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LinkState, global::DotNetApiInterface.ALiveLinkData>> global::DotNetApiInterface.IConstTresor.GetLiveLinks()
		{
			return new LiveLinkStateMap(Module1.Tresor_GetLiveLinks(this.nativeObject));
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.TresorMembershipState, global::DotNetApiInterface.AMemberData>> global::DotNetApiInterface.IConstTresor.GetMembers()
		{
			return new MembershipStateMap(Module1.Tresor_GetMembers(this.nativeObject));
		}

		global::DotNetApiInterface.Enums.PermissionType global::DotNetApiInterface.IConstTresor.GetMyPermission()
		{
			return Module1.Tresor_GetMyPermission(this.nativeObject);
		}

		global::System.Collections.Generic.Dictionary<string, global::DotNetApiInterface.AUserData> global::DotNetApiInterface.IConstTresor.GetReadyUserList()
		{
			return Module1.Tresor_GetReadyUserList(this.nativeObject);
		}

		uint global::DotNetApiInterface.IConstTresor.GetReadyUserListCount()
		{
			return (uint)Module1.Tresor_GetReadyUserList(this.nativeObject).Count;
		}

		System.Collections.Generic.IDictionary<string, System.Collections.Generic.KeyValuePair<bool, bool>> global::DotNetApiInterface.IConstTresor.GetSelectiveSyncMap()
		{
			return Module1.Tresor_GetSelectiveSyncMap(this.nativeObject);
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.IConstTresor.OnReadyUserListChanged(global::DotNetApiInterface.TEventDelegate<global::DotNetApiInterface.IConstTresor> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Tresor_OnReadyUserListChanged((Garrimex.Util.Connection*)&connection, this.nativeObject, deleg));
		}

		void global::DotNetApiInterface.ITresor.SetAdditionalData(string key, global::System.Security.SecureString data)
		{
			std.fp nativeKey;
			Garrimex.Util.fv nativeData;
			Module1.ToCppString(&nativeKey, key);
			Module1.Tresor_SetAdditionalData(this.nativeObject, &nativeKey, Module1.ToCppSecret(&nativeData, data));
			Module1.hcd(&nativeKey, true, 0u);
		}
	}
}
