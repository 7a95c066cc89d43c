using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WRegistrationHandler.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class WRegistrationHandler
	{
		public WRegistrationHandler()
		{
			this.recordcallback = new ManagedCallback.UserLoginState();
		}

		private static GarrimexErrorCode ErrorCode(Garrimex.Util.ResultBase* r)
		{
			return Module1.kdm(r) ? (GarrimexErrorCode)Module1.osx(r)->code : default(GarrimexErrorCode);
		}

		global::DotNetApiInterface.IRegistrationHandlerReadLock global::DotNetApiInterface.IReadLockable<global::DotNetApiInterface.IRegistrationHandlerReadLock>.GetReadLock()
		{
			Garrimex.Util.aqt nativeLock;
			return new RegistrationHandlerLock(Module1.Registration_Lock(&nativeLock), false);
		}

		global::DotNetApiInterface.CloudInfo global::DotNetApiInterface.IRegistrationHandler.GetCloudInfo(global::DotNetApiInterface.ICanRunProvider icp, global::DotNetApiInterface.Enums.CloudInfoRefreshMode refreshMode)
		{
			return new WCloudInfo(Module1.Registration_GetCloudInfo((int)refreshMode));
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.GetLoginUrl(global::DotNetApiInterface.ICanRunProvider icp, global::System.Security.SecureString password, out string loginUrl)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeLoginUrl;
			Garrimex.Util.fv nativePassword;
			Module1.Registration_GetLoginUrl(&r, Module1.ToCppSecret(&nativePassword, password), &nativeLoginUrl);
			loginUrl = Module1.ToManagedString(&nativeLoginUrl);
			Module1.hcd(&nativeLoginUrl, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.GetLoginUrl(global::DotNetApiInterface.ICanRunProvider icp, out string loginUrl)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeLoginUrl;
			Module1.Registration_GetLoginUrl(&r, &nativeLoginUrl);
			loginUrl = Module1.ToManagedString(&nativeLoginUrl);
			Module1.hcd(&nativeLoginUrl, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.GetLoginUrl(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, global::System.Security.SecureString password, out string loginUrl)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeLoginUrl;
			Garrimex.Util.fv nativePassword;
			std.fp nativeUserEmail;
			Module1.ToCppString(&nativeUserEmail, userEmail);
			Module1.Registration_GetLoginUrl(&r, &nativeUserEmail, Module1.ToCppSecret(&nativePassword, password), &nativeLoginUrl);
			loginUrl = Module1.ToManagedString(&nativeLoginUrl);
			Module1.hcd(&nativeUserEmail, true, 0u);
			Module1.hcd(&nativeLoginUrl, true, 0u);
			return ErrorCode(&r);
		}

		string global::DotNetApiInterface.IRegistrationHandler.GetProfileDirectory()
		{
			std.fp directory;
			Module1.Registration_GetProfileDirectory(&directory);
			string result = Module1.ToManagedString(&directory);
			Module1.hcd(&directory, true, 0u);
			return result;
		}

		string global::DotNetApiInterface.IRegistrationHandler.GetUserProfileDirectory(string userEmail)
		{
			std.fp directory;
			std.fp nativeUserEmail;
			Module1.ToCppString(&nativeUserEmail, userEmail);
			Module1.Registration_GetUserProfileDirectory(&directory, &nativeUserEmail);
			Module1.hcd(&nativeUserEmail, true, 0u);
			string result = Module1.ToManagedString(&directory);
			Module1.hcd(&directory, true, 0u);
			return result;
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.LoginWithMasterkey(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, byte[] masterKey)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeUserEmail;
			Module1.ToCppString(&nativeUserEmail, userEmail);
			Module1.Registration_LoginWithMasterkey(&r, &nativeUserEmail, masterKey);
			Module1.hcd(&nativeUserEmail, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.LoginWithPassword(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, global::System.Security.SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv nativePassword;
			std.fp nativeUserEmail;
			Module1.ToCppString(&nativeUserEmail, userEmail);
			Module1.Registration_LoginWithPassword(&r, &nativeUserEmail, Module1.ToCppSecret(&nativePassword, password));
			Module1.hcd(&nativeUserEmail, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.Logout()
		{
			Garrimex.Util.ResultBase r;
			Module1.Registration_Logout(&r);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.PrepareRegister()
		{
			Garrimex.Util.ResultBase r;
			Module1.Registration_PrepareRegister(&r);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.RegisterUser(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, global::System.Security.SecureString password, string firstName, string lastName, string invitationId, string referralId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv nativePassword;
			std.fp nativeUserEmail;
			Module1.ToCppString(&nativeUserEmail, userEmail);
			std.fp nativeFirstName;
			Module1.ToCppString(&nativeFirstName, firstName);
			std.fp nativeLastName;
			Module1.ToCppString(&nativeLastName, lastName);
			std.fp nativeInvitationId;
			Module1.ToCppString(&nativeInvitationId, invitationId);
			std.fp nativeReferralId;
			Module1.ToCppString(&nativeReferralId, referralId);
			Module1.Registration_RegisterUser(&r, &nativeUserEmail, Module1.ToCppSecret(&nativePassword, password), &nativeFirstName, &nativeLastName, &nativeInvitationId, &nativeReferralId);
			Module1.hcd(&nativeUserEmail, true, 0u);
			Module1.hcd(&nativeFirstName, true, 0u);
			Module1.hcd(&nativeLastName, true, 0u);
			Module1.hcd(&nativeInvitationId, true, 0u);
			Module1.hcd(&nativeReferralId, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.SendDeletionEmail(global::DotNetApiInterface.ICanRunProvider icp, string userEmail)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeUserEmail;
			Module1.ToCppString(&nativeUserEmail, userEmail);
			Module1.Registration_SendDeletionEmail(&r, &nativeUserEmail);
			Module1.hcd(&nativeUserEmail, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.VerifyCheck(global::DotNetApiInterface.ICanRunProvider icp, global::System.Security.SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv nativePassword;
			Module1.Registration_VerifyCheck(&r, Module1.ToCppSecret(&nativePassword, password));
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.VerifyCode(global::DotNetApiInterface.ICanRunProvider icp, string verifyCode, global::System.Security.SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv nativePassword;
			std.fp nativeVerifyCode;
			Module1.ToCppString(&nativeVerifyCode, verifyCode);
			Module1.Registration_VerifyCode(&r, &nativeVerifyCode, Module1.ToCppSecret(&nativePassword, password));
			Module1.hcd(&nativeVerifyCode, true, 0u);
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.VerifyResend(global::DotNetApiInterface.ICanRunProvider icp, global::System.Security.SecureString password)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv nativePassword;
			Module1.Registration_VerifyResend(&r, Module1.ToCppSecret(&nativePassword, password));
			return ErrorCode(&r);
		}

		global::DotNetApiInterface.IRegistrationHandlerWriteLock global::DotNetApiInterface.IWriteLockable<global::DotNetApiInterface.IRegistrationHandlerWriteLock>.GetWriteLock()
		{
			Garrimex.Util.aqt nativeLock;
			return new RegistrationHandlerLock(Module1.Registration_Lock(&nativeLock), true);
		}
	}
}
