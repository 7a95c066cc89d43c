using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The signed-in user's handler over its transaction bridge: the user's data, surveys, contacts, cloud info and
	/// the device profile, roaming profile, DRM, tresor handler and domain handler of the user.
	/// </summary>
	internal unsafe partial class WUserHandlerTransactions : UserTransactionBridge, IUserHandlerTransactions
	{
		public unsafe WUserHandlerTransactions(Garrimex.Util.bwu* p) : base(p)
		{
		}

		public override ISharedOwner<IConstUserHandler, IUserHandler> GetOwnedData()
		{
			Garrimex.Util.NativeUserHandle owner;
			return Module1.WrapSharedUserHandler(Module1.UserHandler_GetOwnedData(&owner, real()));
		}

		public virtual IConstSharedOwner<IStateRecord<UserHandlerState, AUserHandlerData>> GetStateRecord()
		{
			Garrimex.Util.SmallNativeObject record;
			return Module1.WrapConstUserHandlerStateOwner(Module1.UserHandler_GetStateRecord(&record, real()));
		}

		public virtual string GetEmail()
		{
			std.fp text;
			return ReadAndFree(Module1.UserHandler_GetEmail(&text, real()));
		}

		public virtual string GetFirstName()
		{
			std.fp text;
			return ReadAndFree(Module1.UserHandler_GetFirstName(&text, real()));
		}

		public virtual string GetLastName()
		{
			std.fp text;
			return ReadAndFree(Module1.UserHandler_GetLastName(&text, real()));
		}

		public virtual IGarrimexError RequestNpsSurvey(IProgressProvider pp, out bool result)
		{
			Garrimex.Util.ResultBase r;
			bool survey = false;
			Module1.UserHandler_RequestNpsSurvey(&r, real(), Module1.ToNativeProgressProvider(pp), &survey);
			result = survey;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CompleteNpsSurvey(IProgressProvider pp, uint score, string comment)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeComment;
			Module1.ToCppString(&nativeComment, comment);
			Module1.UserHandler_CompleteNpsSurvey(&r, real(), Module1.ToNativeProgressProvider(pp), score, &nativeComment);
			Module1.hcd(&nativeComment, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CancelNpsSurvey(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.UserHandler_CancelNpsSurvey(&r, real(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IDeviceProfileTransactions GetDeviceProfile()
		{
			Garrimex.Util.ri profile;
			return Module1.WrapDeviceProfileTransactions(Module1.UserHandler_GetDeviceProfile(&profile, real()));
		}

		public virtual IRoamingProfileTransactions GetRoamingProfile()
		{
			Garrimex.Util.brh profile;
			return Module1.WrapRoamingProfileTransactions(Module1.UserHandler_GetRoamingProfile(&profile, real()));
		}

		public virtual IDrmTransactions GetDrm()
		{
			Garrimex.Util.ei drm;
			return Module1.WrapDrmTransactions(Module1.UserHandler_GetDrm(&drm, real()));
		}

		public virtual ITresorHandlerTransactions GetTresorHandler()
		{
			Garrimex.Util.ato handler;
			return Module1.WrapTresorHandlerTransactions(Module1.UserHandler_GetTresorHandler(&handler, real()));
		}

		public virtual IDomainHandlerTransactions GetDomainHandler()
		{
			Garrimex.Util.uj handler;
			return Module1.WrapDomainHandlerTransactions(Module1.UserHandler_GetDomainHandler(&handler, real()));
		}

		public virtual IScopeGuard DisableGamification()
		{
			Garrimex.Util.ScopeGuard guard;
			return Module1.WrapScopeGuard(Module1.UserHandler_DisableGamification(&guard, real()));
		}

		public virtual IGarrimexError GenerateMissingEntities(IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.UserHandler_GenerateMissingEntities(&r, real(), Module1.ToNativeProgressProvider(icp)));
		}

		public virtual IGarrimexError RefreshContacts(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.UserHandler_RefreshContacts(&r, real(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError SetAccountLanguage(IProgressProvider icp, string languageCode)
		{
			Garrimex.Util.ResultBase r;
			std.fp code;
			Module1.ToCppString(&code, languageCode);
			Module1.UserHandler_SetAccountLanguage(&r, real(), Module1.ToNativeProgressProvider(icp), &code);
			Module1.hcd(&code, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError RefreshCloudInfo(IProgressProvider icp, CloudInfoRefreshMode refreshMode)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.UserHandler_RefreshCloudInfo(&r, real(), Module1.ToNativeProgressProvider(icp), (int)refreshMode));
		}

		public virtual IGarrimexError DeleteContact(IProgressProvider icp, IRuntimeId contactId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, contactId.Id);
			return Module1.WrapResult(Module1.UserHandler_DeleteContact(&r, real(), Module1.ToNativeProgressProvider(icp), &id));
		}

		public virtual IGarrimexError SendABTestEvent(IProgressProvider icp, string aBTestKey, string aBTestVariant, string testEvent)
		{
			Garrimex.Util.ResultBase r;
			std.fp key, variant, nativeEvent;
			Module1.ToCppString(&key, aBTestKey);
			Module1.ToCppString(&variant, aBTestVariant);
			Module1.ToCppString(&nativeEvent, testEvent);
			Module1.UserHandler_SendABTestEvent(&r, real(), Module1.ToNativeProgressProvider(icp), &key, &variant, &nativeEvent);
			Module1.hcd(&key, true, 0u);
			Module1.hcd(&variant, true, 0u);
			Module1.hcd(&nativeEvent, true, 0u);
			return Module1.WrapResult(&r);
		}

		private static unsafe string ReadAndFree(std.fp* text)
		{
			string result = Module1.ReadCppString(text);
			Module1.hcd(text, true, 0u);
			return result;
		}
	}
}
