using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Members that the classes of NativeDomainMemberHandleBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeDomainMemberHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDomainMemberHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
