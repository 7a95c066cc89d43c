/*
 * Builds managed credentials from a native record by reading two string entries, the second one 24
 * bytes after the first.
 */
using std;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	unsafe internal class WRMSUserCredentials : DotNetApiInterface.RMSUserCredentials
	{
		public WRMSUserCredentials(Garrimex.API.RMSUserCredentials* data)
		{
			this.RmsEmailAddress = NativeInterop.ToManagedString((StringData*)data);
			this.RmsPassword = NativeInterop.ToManagedString((StringData*)((byte*)data + 24));
		}
	}
}
