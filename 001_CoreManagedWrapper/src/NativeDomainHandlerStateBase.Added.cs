using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Members that the classes of NativeDomainHandlerStateBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeDomainHandlerStateBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDomainHandlerState* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DomainHandlerStateLock
	{
		public unsafe DomainHandlerStateLock(NativeDomainHandlerState* p, IConstSharedOwner<IStateRecord<DomainHandlerState, ADomainHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<DomainHandlerState, ADomainHandlerData> GetObject()
		{
			return new DomainHandlerStateRecord((NativeDomainHandlerStateRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
