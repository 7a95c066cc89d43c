using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WLocalProfile.cs use and do not hold.
// (The first commit gives WLocalProfile no native object; its calls go to the core's local profile.)
namespace CoreManagedWrapper
{
	unsafe partial class WLocalProfile
	{
		public WLocalProfile()
		{
			this.recordcallback = new ManagedCallback.LocalState();
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IConstLocalProfile.CanMountPath(string mountPath)
		{
			Garrimex.Util.ResultBase r;
			std.fp path;
			Module1.ToCppString(&path, mountPath);
			Module1.LocalProfile_CanMountPath(&r, &path);
			Module1.hcd(&path, true, 0u);
			return Module1.kdm(&r) ? (GarrimexErrorCode)Module1.osx(&r)->code : default(GarrimexErrorCode);
		}

		byte[] global::DotNetApiInterface.IConstLocalProfile.GetAdditionalData(string name)
		{
			byte[] value;
			return Module1.LocalProfile_AdditionalData().TryGetValue(name, out value) ? value : null;
		}

		global::DotNetApiInterface.IControllerTransactions global::DotNetApiInterface.IConstLocalProfile.GetController(global::DotNetApiInterface.IRuntimeId tresorID)
		{
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.TransactionBridgeNative controller;
			Module1.kzl(&id, tresorID.Id);
			return Module1.LocalProfile_GetController(&id, &controller) ? new WControllerTransactions(&controller) : null;
		}

		uint global::DotNetApiInterface.IConstLocalProfile.GetPermittedTresorOperation(global::DotNetApiInterface.IRuntimeId tresorID)
		{
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorID.Id);
			return Module1.LocalProfile_GetPermittedTresorOperation(&id);
		}

		global::DotNetApiInterface.IRuntimeId global::DotNetApiInterface.IConstLocalProfile.GetTresorIDFromLocalPath(string localPath, out string relPath)
		{
			Garrimex.Util.RunTimeID id;
			std.fp path;
			std.fp nativeRelPath;
			Module1.ToCppString(&path, localPath);
			Module1.LocalProfile_GetTresorIDFromLocalPath(&id, &path, &nativeRelPath);
			relPath = Module1.ToManagedString(&nativeRelPath);
			Module1.hcd(&path, true, 0u);
			Module1.hcd(&nativeRelPath, true, 0u);
			return new WRuntimeId(&id);
		}

		global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LocalStateStable, global::DotNetApiInterface.Enums.LocalStateUnstable, global::DotNetApiInterface.ALocalProfileData>> global::DotNetApiInterface.IConstLocalProfile.GetTresorLocalState(global::DotNetApiInterface.IRuntimeId tresorID)
		{
			// the first commit has no wrapper of a local-state owner; no tresor is mounted on the stand-in core
			return null;
		}

		bool global::DotNetApiInterface.IConstLocalProfile.IsTresorOperationPermitted(global::DotNetApiInterface.Enums.LocalProfileOperation lpo, global::DotNetApiInterface.IRuntimeId tresorID)
		{
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorID.Id);
			return Module1.LocalProfile_IsTresorOperationPermitted((int)lpo, &id);
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.IConstLocalProfile.OnLocalStateChanged(global::DotNetApiInterface.TEventDelegate<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.LocalStateStable, global::DotNetApiInterface.Enums.LocalStateUnstable, global::DotNetApiInterface.ALocalProfileData>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.LocalProfile_OnLocalStateChanged((Garrimex.Util.Connection*)&connection, deleg));
		}

		bool global::DotNetApiInterface.ILocalProfile.AddPushHint(string hint)
		{
			std.fp nativeHint;
			Module1.ToCppString(&nativeHint, hint);
			bool added = Module1.LocalProfile_AddPushHint(&nativeHint);
			Module1.hcd(&nativeHint, true, 0u);
			return added;
		}

		void global::DotNetApiInterface.ILocalProfile.AddPushHints(string[] hints)
		{
			foreach (var hint in hints)
			{
				((ILocalProfile)this).AddPushHint(hint);
			}
		}

		bool global::DotNetApiInterface.ILocalProfile.DeleteAdditionalData(string name)
		{
			return Module1.LocalProfile_AdditionalData().Remove(name);
		}

		bool global::DotNetApiInterface.ILocalProfile.SetAdditionalData(string name, byte[] value)
		{
			Module1.LocalProfile_AdditionalData()[name] = value;
			return true;
		}
	}
}
