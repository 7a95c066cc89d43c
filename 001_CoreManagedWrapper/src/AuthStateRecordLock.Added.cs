using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of AuthStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class AuthStateRecordLock
	{
		public unsafe AuthStateRecordLock(Garrimex.Util.NativeAuthStateRecord* p, IConstSharedOwner<IStateRecord<Enums.AuthState, AAuthHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<Enums.AuthState, AAuthHandlerData> GetObject()
		{
			return new AuthStateRecord((Garrimex.Util.NativeEventArgs*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
