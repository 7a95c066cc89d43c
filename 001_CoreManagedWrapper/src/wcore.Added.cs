using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;

// Members that the classes of wcore.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MemberStateRecord
	{
		public unsafe MemberStateRecord(Garrimex.Util.NativeMembershipEvent* obj) : base(obj)
		{
		}
	}
}
