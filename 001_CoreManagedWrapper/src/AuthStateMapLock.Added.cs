using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of AuthStateMapLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	unsafe partial class AuthStateMapLock
	{
		public unsafe AuthStateMapLock(NativeAuthStateMapOwner* p, DotNetApiInterface.IConstSharedOwner<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>> GetObject()
		{
			return new AuthStateMap((NativeAuthStateMap*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
