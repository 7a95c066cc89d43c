using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The workspace's global profile (IWorkspace.GetGlobalProfile, settings of this client for every user) over its
	/// transaction bridge: its locks, saving and bandwidth limits.
	/// </summary>
	internal unsafe partial class WGlobalProfileTransactions : GlobalProfileBridge, IGlobalProfileTransactions
	{
		public unsafe WGlobalProfileTransactions(Garrimex.Util.ajk* p) : base(p)
		{
		}

		public override ISharedOwner<IConstGlobalProfile, IGlobalProfile> GetOwnedData()
		{
			Garrimex.Util.NativeGlobalProfileHandle owner;
			return Module1.WrapGlobalProfile(Module1.GlobalProfile_GetOwnedData(&owner, GetNative()));
		}

		public virtual ILockedObject<IConstGlobalProfile> GetReadLock()
		{
			Garrimex.Util.ajo locked;
			return new ReadLockedGlobalProfile(Module1.GlobalProfile_ReadLock(&locked, GetNative()), this);
		}

		public virtual ILockedObject<IGlobalProfile> GetWriteLock()
		{
			Garrimex.Util.ajp locked;
			return new WriteLockedGlobalProfile(Module1.GlobalProfile_WriteLock(&locked, GetNative()), this);
		}

		public virtual IGarrimexError Save()
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.GlobalProfile_Save(&r, GetNative()));
		}

		public virtual void UpdateBandwidthLimits()
		{
			Module1.GlobalProfile_UpdateBandwidthLimits(GetNative());
		}

		public virtual BandwidthSettings GetDefaultBandwidthSettings()
		{
			Garrimex.Util.BandwidthSettings settings;
			return Module1.WrapBandwidthSettings(Module1.GlobalProfile_GetDefaultBandwidthSettings(&settings, GetNative()));
		}

		public virtual BandwidthSettings GetMinimumBandwidthSettings()
		{
			Garrimex.Util.BandwidthSettings settings;
			return Module1.WrapBandwidthSettings(Module1.GlobalProfile_GetMinimumBandwidthSettings(&settings, GetNative()));
		}
	}
}
