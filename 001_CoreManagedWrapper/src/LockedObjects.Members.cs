using DotNetApiInterface;
using DotNetApiInterface.Enums;

// What the objects under the core's locks answer: the lock stands for the locked object (GetObject gives it).
namespace CoreManagedWrapper
{
	unsafe partial class ActivityWallReadLock
	{
		public virtual IConstSetWithEvent<AActivityGroup> GetActivityGroups()
		{
			return new ActivityGroupSet(Module1.ActivityWall_GetActivityGroups(this.nativeObject));
		}
	}

	unsafe partial class ActivityWallWriteLock
	{
		public virtual IConstSetWithEvent<AActivityGroup> GetActivityGroups()
		{
			return new ActivityGroupSet(Module1.ActivityWall_GetActivityGroups(this.nativeObject));
		}
	}

	unsafe partial class RecentsWallReadLock
	{
		public virtual IConstSetWithEvent<AActivityGroup> GetActivities()
		{
			return new ActivityGroupSet(Module1.RecentsWall_GetActivities(this.nativeObject));
		}
	}

	unsafe partial class RecentsWallWriteLock
	{
		public virtual IConstSetWithEvent<AActivityGroup> GetActivities()
		{
			return new ActivityGroupSet(Module1.RecentsWall_GetActivities(this.nativeObject));
		}
	}

	unsafe partial class DriveHandlerReadOnlyLock
	{
		public virtual IConstSharedOwner<IStateRecord<DriveHandlerState, ADriveHandlerData>> GetStateRecord()
		{
			Garrimex.Util.NativeDriveStateOwnerHandle owner;
			return new DriveHandlerConstSharedOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class DriveHandlerWriteLock
	{
		public virtual IConstSharedOwner<IStateRecord<DriveHandlerState, ADriveHandlerData>> GetStateRecord()
		{
			Garrimex.Util.NativeDriveStateOwnerHandle owner;
			return new DriveHandlerConstSharedOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class LargeConstUpdaterReadLock
	{
		public virtual IConstSharedOwner<IStateRecord<UpdaterState, AUpdaterData>> GetStateRecord()
		{
			Garrimex.Util.bri owner;
			return new MediumStateRecordOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class LargeUpdaterWriteLock
	{
		public virtual IConstSharedOwner<IStateRecord<UpdaterState, AUpdaterData>> GetStateRecord()
		{
			Garrimex.Util.bri owner;
			return new MediumStateRecordOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class ReadLockedVersionSentinel
	{
		public virtual IConstSharedOwner<IStateRecord<VersionState, AVersionSentinelData>> GetStateRecord()
		{
			Garrimex.Util.NativeVersionSentinel owner;
			return new VersionSentinelOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class WriteLockedVersionSentinel
	{
		public virtual IConstSharedOwner<IStateRecord<VersionState, AVersionSentinelData>> GetStateRecord()
		{
			Garrimex.Util.NativeVersionSentinel owner;
			return new VersionSentinelOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class ReadLockedNetworkSentinel
	{
		public virtual IConstSharedOwner<IStateRecord<NetworkState, ANetworkSentinelData>> GetStateRecord()
		{
			Garrimex.Util.NetworkStatesConstOwner owner;
			return new ConstSharedOwnerNetworkStates(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class WriteLockedNetworkSentinel
	{
		public virtual IConstSharedOwner<IStateRecord<NetworkState, ANetworkSentinelData>> GetStateRecord()
		{
			Garrimex.Util.NetworkStatesConstOwner owner;
			return new ConstSharedOwnerNetworkStates(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	unsafe partial class LargeConstProfileReadLock
	{
		public virtual bool CanLeaveTresor(IRuntimeId tresorId)
		{
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.RoamingProfile_CanLeaveTresor(this.nativeObject, &id);
		}

		public virtual bool CanDeleteTresor(IRuntimeId tresorId)
		{
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.RoamingProfile_CanDeleteTresor(this.nativeObject, &id);
		}
	}

	unsafe partial class LargeRoamingProfileWriteLock
	{
		public virtual bool CanLeaveTresor(IRuntimeId tresorId)
		{
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.RoamingProfile_CanLeaveTresor(this.nativeObject, &id);
		}

		public virtual bool CanDeleteTresor(IRuntimeId tresorId)
		{
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.RoamingProfile_CanDeleteTresor(this.nativeObject, &id);
		}
	}

	unsafe partial class LockedStateObject
	{
		public virtual IConstSetWithEvent<InvalidRelPath> GetInvalidRelPathList()
		{
			return new InvalidRelPathSet(Module1.SyncStateMap_GetInvalidRelPathList(this.nativeObject));
		}
	}

	unsafe partial class UserHandleReadLock
	{
		public virtual IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<ContactState, AUserInfo>> GetContacts()
		{
			return new ContactStateRecordMap(Module1.UserHandler_GetContacts(this.nativeObject));
		}
	}

	unsafe partial class UserHandleWriteLock
	{
		public virtual IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<ContactState, AUserInfo>> GetContacts()
		{
			return new ContactStateRecordMap(Module1.UserHandler_GetContacts(this.nativeObject));
		}
	}

	unsafe partial class WriteLockedGlobalProfile
	{
		public virtual void SetSimpleBandwidthLimit(BandwidthSettings limits)
		{
			Garrimex.Util.BandwidthSettings settings;
			Module1.GlobalProfile_SetSimpleBandwidthLimit(this.nativeObject, Module1.ConstructBandwidthSettings(&settings, limits));
		}

		public virtual void SetBandwidthLimitSchedulerEnabled(bool isEnabled)
		{
			Module1.GlobalProfile_SetBandwidthLimitSchedulerEnabled(this.nativeObject, isEnabled);
		}

		public virtual IGarrimexError SetBandwidthLimitForInterval(uint day, uint hour, bool enable)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.GlobalProfile_SetBandwidthLimitForInterval(&r, this.nativeObject, day, hour, enable));
		}
	}

	unsafe partial class WriteLockedGlobalProfile2
	{
		public virtual void SetSimpleBandwidthLimit(BandwidthSettings limits)
		{
			Garrimex.Util.BandwidthSettings settings;
			Module1.GlobalProfile_SetSimpleBandwidthLimit(this.nativeObject, Module1.ConstructBandwidthSettings(&settings, limits));
		}

		public virtual void SetBandwidthLimitSchedulerEnabled(bool isEnabled)
		{
			Module1.GlobalProfile_SetBandwidthLimitSchedulerEnabled(this.nativeObject, isEnabled);
		}

		public virtual IGarrimexError SetBandwidthLimitForInterval(uint day, uint hour, bool enable)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.GlobalProfile_SetBandwidthLimitForInterval(&r, this.nativeObject, day, hour, enable));
		}
	}
}
