
// Members that the classes of LargeConstProfileReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeConstProfileReadLock
	{
		public unsafe LargeConstProfileReadLock(bro* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstRoamingProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
