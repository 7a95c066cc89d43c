using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// An auth handler of the workspace (IWorkspace.CreateAuthHandler, GetAuthHandler) over its transaction bridge:
	/// sign-in, registration, verification, two-factor, sign-out, the cloud info and the signed-in user's handler.
	/// </summary>
	internal unsafe partial class WAuthHandlerTransactions : AuthHandlerTransactionBridge, IAuthHandlerTransactions
	{
		public unsafe WAuthHandlerTransactions(Garrimex.Util.bwt* p) : base(p)
		{
		}

		public override ISharedOwner<IConstAuthHandler, IAuthHandler> GetOwnedData()
		{
			Garrimex.Util.NativeAuthHandle owner;
			return Module1.WrapSharedAuthHandler(Module1.AuthHandler_GetOwnedData(&owner, real()));
		}

		public virtual IConstSharedOwner<IStateRecord<AuthState, AAuthHandlerData>> GetStateRecord()
		{
			Garrimex.Util.bwv record;
			return Module1.WrapConstAuthStateOwner(Module1.AuthHandler_GetStateRecord(&record, real()));
		}

		public virtual IUserHandlerTransactions GetUserHandler()
		{
			Garrimex.Util.bwu handler;
			return Module1.WrapUserHandlerTransactions(Module1.AuthHandler_GetUserHandler(&handler, real()));
		}

		public virtual IGarrimexError LoginWithPassword(ICanRunProvider icp, string userEmail, SecureString password)
		{
			Garrimex.Util.ResultBase r;
			std.fp email;
			Garrimex.Util.fv secret;
			Module1.ToCppString(&email, userEmail);
			Module1.ToCppSecret(&secret, password);
			Module1.AuthHandler_LoginWithPassword(&r, real(), Module1.ToNativeCanRunProvider(icp), &email, &secret);
			Module1.hcd(&email, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError Logout(ICanRunProvider icp, LogoutMode mode)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.AuthHandler_Logout(&r, real(), Module1.ToNativeCanRunProvider(icp), (int)mode));
		}

		public virtual IGarrimexError PrepareRegister(ICanRunProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.AuthHandler_PrepareRegister(&r, real(), Module1.ToNativeCanRunProvider(icp)));
		}

		public virtual IGarrimexError Register(ICanRunProvider icp, string userEmail, SecureString password, string firstName, string lastName, string languageCode)
		{
			Garrimex.Util.ResultBase r;
			std.fp email, first, last, language;
			Garrimex.Util.fv secret;
			Module1.ToCppString(&email, userEmail);
			Module1.ToCppSecret(&secret, password);
			Module1.ToCppString(&first, firstName);
			Module1.ToCppString(&last, lastName);
			Module1.ToCppString(&language, languageCode);
			Module1.AuthHandler_Register(&r, real(), Module1.ToNativeCanRunProvider(icp), &email, &secret, &first, &last, &language);
			Module1.hcd(&email, true, 0u);
			Module1.hcd(&first, true, 0u);
			Module1.hcd(&last, true, 0u);
			Module1.hcd(&language, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError ResendVerificationEmail(ICanRunProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.AuthHandler_ResendVerificationEmail(&r, real(), Module1.ToNativeCanRunProvider(icp)));
		}

		public virtual IGarrimexError SendDeletionEmail(ICanRunProvider icp, string userEmail)
		{
			Garrimex.Util.ResultBase r;
			std.fp email;
			Module1.ToCppString(&email, userEmail);
			Module1.AuthHandler_SendDeletionEmail(&r, real(), Module1.ToNativeCanRunProvider(icp), &email);
			Module1.hcd(&email, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError ChangePassword(ICanRunProvider icp, SecureString oldPassword, SecureString newPassword)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv oldSecret, newSecret;
			Module1.ToCppSecret(&oldSecret, oldPassword);
			Module1.ToCppSecret(&newSecret, newPassword);
			return Module1.WrapResult(Module1.AuthHandler_ChangePassword(&r, real(), Module1.ToNativeCanRunProvider(icp), &oldSecret, &newSecret));
		}

		public virtual IGarrimexError SelectTwoFactor(ICanRunProvider icp, TwoFactorType type, SecureString id)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv secret;
			Module1.ToCppSecret(&secret, id);
			return Module1.WrapResult(Module1.AuthHandler_SelectTwoFactor(&r, real(), Module1.ToNativeCanRunProvider(icp), (int)type, &secret));
		}

		public virtual IGarrimexError SendTwoFactorResponse(ICanRunProvider icp, TwoFactorType type, SecureString code)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv secret;
			Module1.ToCppSecret(&secret, code);
			return Module1.WrapResult(Module1.AuthHandler_SendTwoFactorResponse(&r, real(), Module1.ToNativeCanRunProvider(icp), (int)type, &secret));
		}

		public virtual IGarrimexError RenewTokensPoll(ICanRunProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.AuthHandler_RenewTokensPoll(&r, real(), Module1.ToNativeCanRunProvider(icp)));
		}

		public virtual IGarrimexError GetAccountPortalUrl(ICanRunProvider icp, AccountPortalSubpage subpage, out string url)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeUrl;
			Module1.ToCppString(&nativeUrl, null);
			Module1.AuthHandler_GetAccountPortalUrl(&r, real(), Module1.ToNativeCanRunProvider(icp), (int)subpage, &nativeUrl);
			url = Module1.ReadCppString(&nativeUrl);
			Module1.hcd(&nativeUrl, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual CloudInfo GetCloudInfo(ICanRunProvider icp, CloudInfoRefreshMode refreshMode)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.API.CloudInfo* info = null;
			Module1.AuthHandler_GetCloudInfo(&r, real(), Module1.ToNativeCanRunProvider(icp), (int)refreshMode, &info);
			IGarrimexError error = Module1.WrapResult(&r);
			if (error.IsError)
			{
				throw new ZenlavoRuntimeException(error);
			}
			return new WCloudInfo(info);
		}
	}
}
