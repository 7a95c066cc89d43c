using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using System.Runtime.InteropServices;

// Members that the classes of ConstControllerReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ConstControllerReadLock
	{
		public unsafe ConstControllerReadLock(Garrimex.Util.NativeConstControllerLock* p, IConstSharedOwner<DotNetApiInterface.IConstController> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IConstController GetObject()
		{
			return new WController((Garrimex.Util.NativeControllerLock*)this.nativeObject);
		}
	}
}
