
// Members that the classes of AuthHandlerOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class AuthHandlerOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>> GetReadLock()
		{
			throw new System.NotSupportedException("AuthHandlerOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
