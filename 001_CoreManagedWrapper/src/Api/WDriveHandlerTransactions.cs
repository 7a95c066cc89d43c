using System;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The workspace's virtual drive (IWorkspace.GetDriveHandler) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WDriveHandlerTransactions : DriveHandlerTransactionBridge, IDriveHandlerTransactions
	{
		public unsafe WDriveHandlerTransactions(Garrimex.Util.adx* p) : base(p)
		{
		}

		public override ISharedOwner<IConstDriveHandler, IDriveHandler> GetOwnedData()
		{
			Garrimex.Util.NativeDriveSharedHandle owner;
			return Module1.WrapDriveHandler(Module1.DriveHandler_GetOwnedData(&owner, GetNativeAdx()));
		}

		public virtual IGarrimexError LoadLibrary(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DriveHandler_LoadLibrary(&r, GetNativeAdx(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError Mount(IProgressProvider pp, string mounthPath)
		{
			Garrimex.Util.ResultBase r;
			std.fp path;
			Module1.ToCppString(&path, mounthPath);
			Module1.DriveHandler_Mount(&r, GetNativeAdx(), Module1.ToNativeProgressProvider(pp), &path);
			Module1.hcd(&path, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError Unmount(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DriveHandler_Unmount(&r, GetNativeAdx(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError Cleanup(IProgressProvider pp, TimeSpan notUsedFor)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DriveHandler_Cleanup(&r, GetNativeAdx(), Module1.ToNativeProgressProvider(pp), (long)notUsedFor.TotalSeconds));
		}

		public virtual IGarrimexError GetDirectFileOpenPath(IRuntimeId tresorId, string relPath, out string fsPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			std.fp path, nativeFsPath;
			Module1.kzl(&id, tresorId.Id);
			Module1.ToCppString(&path, relPath);
			Module1.ToCppString(&nativeFsPath, null);
			Module1.DriveHandler_GetDirectFileOpenPath(&r, GetNativeAdx(), &id, &path, &nativeFsPath);
			fsPath = Module1.ReadCppString(&nativeFsPath);
			Module1.hcd(&path, true, 0u);
			Module1.hcd(&nativeFsPath, true, 0u);
			return Module1.WrapResult(&r);
		}
	}
}
