using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Members that the classes of NativeDomainDeviceBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeDomainDeviceBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDomainDevice* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DomainDeviceOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DomainDeviceState, ADomainDeviceData>> GetReadLock()
		{
			NativeDomainDeviceState nativeLock;
			return new DomainDeviceStateLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
