using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;

// Members that the classes of WTresor.cpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WTresor
	{
		public unsafe WTresor(Garrimex.Util.Lock* p) : base(p)
		{
		}
	}
}
