
// Members that the classes of AuthStateMapLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	partial class AuthStateMapLock
	{
		public unsafe AuthStateMapLock(NativeAuthStateMapOwner* p, DotNetApiInterface.IConstSharedOwner<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
