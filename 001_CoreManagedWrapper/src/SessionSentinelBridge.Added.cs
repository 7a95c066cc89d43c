using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of SessionSentinelBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class SessionSentinelBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstSessionSentinel, ISessionSentinel> GetOwnedData()
		{
			NativeSessionSentinelRef owner;
			return new SessionSentinelOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}
