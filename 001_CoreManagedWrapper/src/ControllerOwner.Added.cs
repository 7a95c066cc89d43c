using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of ControllerOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ControllerOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstController> GetReadLock()
		{
			throw new System.NotSupportedException("ControllerOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IController> GetWriteLock()
		{
			throw new System.NotSupportedException("ControllerOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
