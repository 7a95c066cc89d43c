using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Members that the classes of NativeDomainMemberStateBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeDomainMemberStateBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDomainMemberState* p = this.nativeObject;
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
	unsafe partial class DomainMemberStateLock
	{
		public unsafe DomainMemberStateLock(NativeDomainMemberState* p, IConstSharedOwner<IStateRecord<DomainMemberState, ADomainMemberHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<DomainMemberState, ADomainMemberHandlerData> GetObject()
		{
			return new DomainMemberStateRecord((NativeMemberStateRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
