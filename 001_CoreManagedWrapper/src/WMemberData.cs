/*
 * Fills managed AMemberData properties from a native member-state record, and builds nested
 * wrappers for the optional member data and invitation link when present.
 */
using System.Runtime.ExceptionServices;

using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;

using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;




namespace CoreManagedWrapper
{
    internal class WMemberData : AMemberData
	{
		public unsafe WMemberData(Garrimex.API.MemberStates.Data * data)
		{
			this.Email = Module1.ReadCppString(NativeConverters.NativeToManagedConverter.ToString(&data->email));
			// A plain numeric cast, so the native and managed permission values must match one for
			// one.
			this.Permission = (DotNetApiInterface.Enums.TresorPermissionType) data->permission;
			this.InviterEmail = Module1.ReadCppString(NativeConverters.NativeToManagedConverter.ToString(&data->inviterEmail));
			this.InvitationDate = NativeConverters.NativeToManagedConverter.ToDateTime(&data->invitationDate);
			this.ExpirationDate = NativeConverters.NativeToManagedConverter.ToDateTime(&data->expirationDate);
			{
				std.optional<Garrimex.API.MemberData>* messageData = &data->memberData;
				// When the optional is empty, MemberData is set to null instead of a wrapper.
				if (messageData->hasValue((byte) 0))
				{
					Garrimex.API.MemberData* mdata;
					mdata = messageData->accessValue((byte) 0);
					this.MemberData = new WAdditionalMemberData(mdata);
				}
				else 
					this.MemberData = null;

			}
			{
				std.optional<Garrimex.API.InvitationLinkData>* messageData = &data->invitationLink;
				// Same pattern: InvitationLink gets a WAdditionalInvitationLinkData only when the
				// native optional holds a value, otherwise null.
				if (messageData->hasValue((byte) 0))
				{
					Garrimex.API.InvitationLinkData* ildata;
					ildata = messageData->accessValue((byte) 0);
					this.InvitationLink = new WAdditionalInvitationLinkData(ildata);
				}
				else 
					this.InvitationLink = null;

			}
		}
	}
}
