using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of C-Bindings_StateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DirectoryNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			DirectoryNativeStruct* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class FileNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			FileNativeStruct* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
