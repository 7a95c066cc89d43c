using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using System.Runtime.InteropServices;

// Members that the classes of EncryptedLinkStateLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class EncryptedLinkStateLock
	{
		public unsafe EncryptedLinkStateLock(Garrimex.Util.NativeEncryptedLinkLock* p, IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.AEncryptedLinkData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.AEncryptedLinkData> GetObject()
		{
			return new EncryptedLinkStateRecord((Garrimex.Util.NativeEncryptedLinkEvent*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
