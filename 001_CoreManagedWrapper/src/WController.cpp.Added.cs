using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;

// Members that the classes of WController.cpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WController
	{
		public unsafe WController(Garrimex.Util.NativeControllerLock* p) : base(p)
		{
		}
	}
}
