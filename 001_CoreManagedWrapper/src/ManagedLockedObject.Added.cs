using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of ManagedLockedObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeStateObject
	{
		public virtual unsafe void forceDispose()
		{
			NativeStateData* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LockedStateObject : IConstSyncStateMap
	{
		public unsafe LockedStateObject(NativeStateData* p, IConstSharedOwner<IConstSyncStateMap> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstSyncStateMap GetObject()
		{
			return this;
		}
	}
}
