using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of LockedTresorStateObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LockedTresorStateObject
	{
		public unsafe LockedTresorStateObject(NativeLockedTresor* p, IConstSharedOwner<IStateRecord<TresorState, ATresorData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
