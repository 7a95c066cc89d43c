/*
 * Fills managed AInvitationLinkData properties from a native invitation-link record, converting
 * strings, dates, flags and the constraint list.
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
    internal class WInvitationLinkData : AInvitationLinkData
	{
		public unsafe WInvitationLinkData(Garrimex.API.InvitationLinkStates.Data * data)
		{
			// Url takes ToString's result as is; the email needs ReadCppString on top of it.
			this.Url = NativeConverters.NativeToManagedConverter.ToString(&data->url);
			this.CreatorEmail = Module1.ReadCppString(NativeConverters.NativeToManagedConverter.ToString(&data->creatorEmail));
			this.CreatorFirstName = Module1.ReadCppString(&data->creatorFirstName);
			this.CreatorLastName = Module1.ReadCppString(&data->creatorLastName);
			this.CreationDate = NativeConverters.NativeToManagedConverter.ToDateTime(&data->creationDate);
			this.HasExpirationDate = data->hasExpirationDate != 0;
			// Converted regardless of HasExpirationDate, so check that flag before using the date.
			this.ExpirationDate = NativeConverters.NativeToManagedConverter.ToDateTime(&data->expirationDate);
			this.IsPasswordProtected = data->isPasswordProtected != 0;
			this.BadPasswordTryLimitExceeded = data->badPasswordTryLimitExceeded != 0;
			this.Message = Module1.ReadCppString(&data->message);
			// The native constraint list becomes a managed list through ToListString.
			this.Constraints = NativeConverters.NativeToManagedConverter.ToListString(&data->constraints);
		}
	}
}
