using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WTresor.cpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WTresor
	{
		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IConstTresor.CanChangeOwner(global::DotNetApiInterface.IRuntimeId memberId)
		{
			throw new System.NotSupportedException("WTresor.CanChangeOwner: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IConstTresor.CanDeleteTresor()
		{
			throw new System.NotSupportedException("WTresor.CanDeleteTresor: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IConstTresor.CanLeaveTresor()
		{
			throw new System.NotSupportedException("WTresor.CanLeaveTresor: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IConstTresor.CanRemoveMember(global::DotNetApiInterface.IRuntimeId memberId)
		{
			throw new System.NotSupportedException("WTresor.CanRemoveMember: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IConstTresor.CanRenameTresor()
		{
			throw new System.NotSupportedException("WTresor.CanRenameTresor: the native core gives no function for it");
		}

		global::System.Security.SecureString global::DotNetApiInterface.IConstTresor.GetAdditionalData(global::System.String key)
		{
			throw new System.NotSupportedException("WTresor.GetAdditionalData: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IConstTresor.GetController(out global::DotNetApiInterface.IControllerTransactions controller)
		{
			throw new System.NotSupportedException("WTresor.GetController: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LinkState, global::DotNetApiInterface.AEncryptedLinkData>> global::DotNetApiInterface.IConstTresor.GetEncryptedLinks()
		{
			throw new System.NotSupportedException("WTresor.GetEncryptedLinks: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LinkState, global::DotNetApiInterface.AInvitationLinkData>> global::DotNetApiInterface.IConstTresor.GetInvitationLinks()
		{
			throw new System.NotSupportedException("WTresor.GetInvitationLinks: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LinkState, global::DotNetApiInterface.ALiveLinkData>> global::DotNetApiInterface.IConstTresor.GetLiveLinks()
		{
			throw new System.NotSupportedException("WTresor.GetLiveLinks: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.TresorMembershipState, global::DotNetApiInterface.AMemberData>> global::DotNetApiInterface.IConstTresor.GetMembers()
		{
			throw new System.NotSupportedException("WTresor.GetMembers: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.PermissionType global::DotNetApiInterface.IConstTresor.GetMyPermission()
		{
			throw new System.NotSupportedException("WTresor.GetMyPermission: the native core gives no function for it");
		}

		global::System.Collections.Generic.Dictionary<string, global::DotNetApiInterface.AUserData> global::DotNetApiInterface.IConstTresor.GetReadyUserList()
		{
			throw new System.NotSupportedException("WTresor.GetReadyUserList: the native core gives no function for it");
		}

		uint global::DotNetApiInterface.IConstTresor.GetReadyUserListCount()
		{
			throw new System.NotSupportedException("WTresor.GetReadyUserListCount: the native core gives no function for it");
		}

		System.Collections.Generic.IDictionary<string, System.Collections.Generic.KeyValuePair<bool, bool>> global::DotNetApiInterface.IConstTresor.GetSelectiveSyncMap()
		{
			throw new System.NotSupportedException("WTresor.GetSelectiveSyncMap: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.IConstTresor.OnReadyUserListChanged(global::DotNetApiInterface.TEventDelegate<global::DotNetApiInterface.IConstTresor> deleg)
		{
			throw new System.NotSupportedException("WTresor.OnReadyUserListChanged: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ITresor.SetAdditionalData(string key, global::System.Security.SecureString data)
		{
			throw new System.NotSupportedException("WTresor.SetAdditionalData: the native core gives no function for it");
		}
	}
}
