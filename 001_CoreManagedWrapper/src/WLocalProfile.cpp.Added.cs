using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WLocalProfile.cpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WLocalProfile
	{
		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IConstLocalProfile.CanMountPath(string mountPath)
		{
			throw new System.NotSupportedException("WLocalProfile.CanMountPath: the native core gives no function for it");
		}

		byte[] global::DotNetApiInterface.IConstLocalProfile.GetAdditionalData(string name)
		{
			throw new System.NotSupportedException("WLocalProfile.GetAdditionalData: the native core gives no function for it");
		}

		global::DotNetApiInterface.IControllerTransactions global::DotNetApiInterface.IConstLocalProfile.GetController(global::DotNetApiInterface.IRuntimeId tresorID)
		{
			throw new System.NotSupportedException("WLocalProfile.GetController: the native core gives no function for it");
		}

		uint global::DotNetApiInterface.IConstLocalProfile.GetPermittedTresorOperation(global::DotNetApiInterface.IRuntimeId tresorID)
		{
			throw new System.NotSupportedException("WLocalProfile.GetPermittedTresorOperation: the native core gives no function for it");
		}

		global::DotNetApiInterface.IRuntimeId global::DotNetApiInterface.IConstLocalProfile.GetTresorIDFromLocalPath(string localPath, out string relPath)
		{
			throw new System.NotSupportedException("WLocalProfile.GetTresorIDFromLocalPath: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LocalStateStable, global::DotNetApiInterface.Enums.LocalStateUnstable, global::DotNetApiInterface.ALocalProfileData>> global::DotNetApiInterface.IConstLocalProfile.GetTresorLocalState(global::DotNetApiInterface.IRuntimeId tresorID)
		{
			throw new System.NotSupportedException("WLocalProfile.GetTresorLocalState: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IConstLocalProfile.IsTresorOperationPermitted(global::DotNetApiInterface.Enums.LocalProfileOperation lpo, global::DotNetApiInterface.IRuntimeId tresorID)
		{
			throw new System.NotSupportedException("WLocalProfile.IsTresorOperationPermitted: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.IConstLocalProfile.OnLocalStateChanged(global::DotNetApiInterface.TEventDelegate<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LocalStateStable, global::DotNetApiInterface.Enums.LocalStateUnstable, global::DotNetApiInterface.ALocalProfileData>> deleg)
		{
			throw new System.NotSupportedException("WLocalProfile.OnLocalStateChanged: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.ILocalProfile.AddPushHint(string hint)
		{
			throw new System.NotSupportedException("WLocalProfile.AddPushHint: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ILocalProfile.AddPushHints(string[] hints)
		{
			throw new System.NotSupportedException("WLocalProfile.AddPushHints: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.ILocalProfile.DeleteAdditionalData(string name)
		{
			throw new System.NotSupportedException("WLocalProfile.DeleteAdditionalData: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.ILocalProfile.SetAdditionalData(string name, byte[] value)
		{
			throw new System.NotSupportedException("WLocalProfile.SetAdditionalData: the native core gives no function for it");
		}
	}
}
