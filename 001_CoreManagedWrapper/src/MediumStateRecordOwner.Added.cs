using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of MediumStateRecordOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class MediumStateRecordOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DotNetApiInterface.Enums.UpdaterState, AUpdaterData>> GetReadLock()
		{
			brl nativeLock;
			return new LargeStateRecordLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
