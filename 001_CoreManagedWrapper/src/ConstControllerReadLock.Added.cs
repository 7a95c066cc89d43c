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
	partial class ConstControllerReadLock
	{
		public unsafe ConstControllerReadLock(Garrimex.Util.NativeConstControllerLock* p, IConstSharedOwner<DotNetApiInterface.IConstController> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstController GetObject()
		{
			throw new System.NotSupportedException("ConstControllerReadLock.GetObject: the native core gives no accessor for it");
		}
	}
}
