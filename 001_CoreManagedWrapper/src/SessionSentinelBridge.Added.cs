using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of SessionSentinelBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionSentinelBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstSessionSentinel, ISessionSentinel> GetOwnedData()
		{
			throw new System.NotSupportedException("SessionSentinelBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}
