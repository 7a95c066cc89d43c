
// Members that the classes of AuthHandlerOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;
	unsafe partial class AuthHandlerOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>> GetReadLock()
		{
			NativeAuthStateMapOwner nativeLock;
			return new AuthStateMapLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
