using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The user's DRM (rights-managed files) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WDrmTransactions : DrmTransactionBridge, IDrmTransactions
	{
		public unsafe WDrmTransactions(Garrimex.Util.ei* p) : base(p)
		{
		}

		public override ISharedOwner<IConstDrm, IDrm> GetOwnedData()
		{
			Garrimex.Util.NativeDrm owner;
			return Module1.WrapDrmSharedOwner(Module1.Drm_GetOwnedData(&owner, real()));
		}

		public virtual IGarrimexError CreateCredentials(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Drm_CreateCredentials(&r, real(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError RefreshInfo(IProgressProvider pp, bool forceUseServer)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Drm_RefreshInfo(&r, real(), Module1.ToNativeProgressProvider(pp), forceUseServer));
		}

		public virtual IGarrimexError RemoveProtection(IProgressProvider pp, string drmFilePath, string newFilePath)
		{
			Garrimex.Util.ResultBase r;
			std.fp drmPath, newPath;
			Module1.ToCppString(&drmPath, drmFilePath);
			Module1.ToCppString(&newPath, newFilePath);
			Module1.Drm_RemoveProtection(&r, real(), Module1.ToNativeProgressProvider(pp), &drmPath, &newPath);
			Module1.hcd(&drmPath, true, 0u);
			Module1.hcd(&newPath, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError DecryptToMemory(IProgressProvider pp, string drmFilePath, out SecureString content, out DrmRights rights)
		{
			Garrimex.Util.ResultBase r;
			std.fp drmPath;
			Garrimex.Util.fv nativeContent = default(Garrimex.Util.fv);
			Garrimex.API.DrmRights nativeRights = default(Garrimex.API.DrmRights);
			Module1.ToCppString(&drmPath, drmFilePath);
			Module1.Drm_DecryptToMemory(&r, real(), Module1.ToNativeProgressProvider(pp), &drmPath, &nativeContent, &nativeRights);
			Module1.hcd(&drmPath, true, 0u);
			content = Module1.gzp(&nativeContent);
			rights = Module1.WrapDrmRights(&nativeRights);
			return Module1.WrapResult(&r);
		}

		public virtual IConnection OnCredentialsChanged(VoidDelegate deleg)
		{
			var bridge = new VoidEventBridge(deleg);
			long connection;
			return Module1.WrapConnection(Module1.Drm_OnCredentialsChanged((Garrimex.Util.Connection*)&connection, real(), bridge.GetCallPointer(), bridge.GetDestructPointer()));
		}
	}
}
