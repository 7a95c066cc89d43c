using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of AuthStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthStateRecordLock
	{
		public unsafe AuthStateRecordLock(Garrimex.Util.NativeAuthStateRecord* p, IConstSharedOwner<IStateRecord<Enums.AuthState, AAuthHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
