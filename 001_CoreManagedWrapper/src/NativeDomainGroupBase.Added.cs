using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Members that the classes of NativeDomainGroupBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeDomainGroupBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDomainGroup* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
