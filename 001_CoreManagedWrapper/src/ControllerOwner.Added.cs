using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of ControllerOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ControllerOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstController> GetReadLock()
		{
			Garrimex.Util.NativeConstControllerLock nativeLock;
			return new ConstControllerReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IController> GetWriteLock()
		{
			Garrimex.Util.NativeControllerLock nativeLock;
			return new ControllerWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
