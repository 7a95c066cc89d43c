using System;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of C-Bindings_SmartPointers.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ScopeGuardHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ScopeGuard* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 16u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LiveLinkHandle
	{
		public virtual unsafe void forceDispose()
		{
			LiveLinkOwnerNative* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LiveLinkSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<LinkState, ALiveLinkData>> GetReadLock()
		{
			NativeLockedLiveLink nativeLock;
			return new LockedLiveLinkStateObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
