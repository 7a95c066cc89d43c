using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using System.Runtime.InteropServices;

// Members that the classes of ControllerWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ControllerWriteLock
	{
		public unsafe ControllerWriteLock(Garrimex.Util.NativeControllerLock* p, ISharedOwner<DotNetApiInterface.IConstController, DotNetApiInterface.IController> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}
