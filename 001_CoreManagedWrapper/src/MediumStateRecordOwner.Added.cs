using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of MediumStateRecordOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MediumStateRecordOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DotNetApiInterface.Enums.UpdaterState, AUpdaterData>> GetReadLock()
		{
			throw new System.NotSupportedException("MediumStateRecordOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
