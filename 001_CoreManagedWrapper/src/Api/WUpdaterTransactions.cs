using System;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The client's updater: its owner, the check for an update of the client and its download.
	/// </summary>
	internal unsafe partial class WUpdaterTransactions : IUpdaterTransactions
	{
		protected unsafe Garrimex.Util.brg* nativeObject;
		protected long objNum;

		public unsafe WUpdaterTransactions(Garrimex.Util.brg* p)
		{
			nativeObject = (Garrimex.Util.brg*)Module1.@new((uint)sizeof(Garrimex.Util.brg));
			Module1.memmove(nativeObject, p, (uint)sizeof(Garrimex.Util.brg));
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsd());
		}

		public unsafe Garrimex.Util.brg* real()
		{
			if (nativeObject == null || Module1.mpk((Garrimex.Util.brv*)nativeObject, false))
			{
				throw new NullReferenceException();
			}
			return nativeObject;
		}

		public virtual ISharedOwner<IConstUpdater, IUpdater> GetOwnedData()
		{
			Garrimex.Util.brj owner;
			return Module1.WrapSharedUpdater(Module1.Updater_GetOwnedData(&owner, real()));
		}

		public virtual IGarrimexError CheckUpdate(IProgressProvider icp, bool stableOnly, string clientVariant, out ACompleteVersionNumber updateVersion)
		{
			Garrimex.Util.ResultBase r;
			std.fp variant;
			Garrimex.API.CompleteVersionNumber version = default(Garrimex.API.CompleteVersionNumber);
			Module1.ToCppString(&variant, clientVariant);
			Module1.Updater_CheckUpdate(&r, real(), Module1.ToNativeProgressProvider(icp), stableOnly, &variant, &version);
			Module1.hcd(&variant, true, 0u);
			updateVersion = Module1.WrapCompleteVersionNumber(&version);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CheckUpdate(IProgressProvider icp, out ACompleteVersionNumber updateVersion)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.API.CompleteVersionNumber version = default(Garrimex.API.CompleteVersionNumber);
			Module1.Updater_CheckUpdateForWorkspace(&r, real(), Module1.ToNativeProgressProvider(icp), &version);
			updateVersion = Module1.WrapCompleteVersionNumber(&version);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError DownloadUpdate(IProgressProvider icp, out string path)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativePath;
			Module1.ToCppString(&nativePath, null);
			Module1.Updater_DownloadUpdate(&r, real(), Module1.ToNativeProgressProvider(icp), &nativePath);
			path = Module1.ReadCppString(&nativePath);
			Module1.hcd(&nativePath, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.brg* p = nativeObject;
			nativeObject = null;
			if (p != null)
			{
				Module1.DestroyUpdaterAndFree(p, 1u);
			}
			Converters.DecrementUnmanagedCount(objNum);
		}

		public void Dispose()
		{
			forceDispose();
			GC.SuppressFinalize(this);
		}

		~WUpdaterTransactions()
		{
			forceDispose();
		}
	}
}
