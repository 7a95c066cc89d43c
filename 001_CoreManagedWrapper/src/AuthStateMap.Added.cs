using Garrimex.Util;

// Members that the classes of AuthStateMap.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Collections.Generic;
	using DotNetApiInterface;
	partial class AuthStateMap
	{
		public unsafe AuthStateMap(NativeAuthStateMap *obj) : base(obj)
		{
		}
	}
}
