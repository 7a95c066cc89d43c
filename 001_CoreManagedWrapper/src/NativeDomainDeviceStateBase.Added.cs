using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Members that the classes of NativeDomainDeviceStateBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeDomainDeviceStateBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDomainDeviceState* p = this.nativeObject;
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
	unsafe partial class DomainDeviceStateLock
	{
		public unsafe DomainDeviceStateLock(NativeDomainDeviceState* p, IConstSharedOwner<IStateRecord<DomainDeviceState, ADomainDeviceData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<DomainDeviceState, ADomainDeviceData> GetObject()
		{
			return new DomainDeviceStateRecord((Garrimex.Util.uq*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
