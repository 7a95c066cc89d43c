/*
 * Copies three native string entries, at byte offsets 0, 24 and 48 of the data record, into
 * UserFirstName, UserLastName and UserEmail.
 */
using std;
using Garrimex.API;
using Garrimex.API.UserLoginTypes;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	unsafe internal class WRegistrationHandlerData : ARegistrationHandlerData
	{
		public WRegistrationHandlerData(Data* data)
		{
			this.UserFirstName = NativeInterop.ToManagedString((StringData*)data);
			this.UserLastName = NativeInterop.ToManagedString((StringData*)((byte*)data + 24));
			this.UserEmail = NativeInterop.ToManagedString((StringData*)((byte*)data + 48));
		}
	}
}
