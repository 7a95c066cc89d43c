using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of AuthStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthStateRecord
	{
		public unsafe AuthStateRecord(Garrimex.Util.NativeEventArgs* obj) : base(obj)
		{
		}
	}
}
