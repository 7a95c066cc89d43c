using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WRegistrationHandler.cpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WRegistrationHandler
	{
		global::DotNetApiInterface.IRegistrationHandlerReadLock global::DotNetApiInterface.IReadLockable<global::DotNetApiInterface.IRegistrationHandlerReadLock>.GetReadLock()
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetReadLock: the native core gives no function for it");
		}

		global::DotNetApiInterface.CloudInfo global::DotNetApiInterface.IRegistrationHandler.GetCloudInfo(global::DotNetApiInterface.ICanRunProvider icp, global::DotNetApiInterface.Enums.CloudInfoRefreshMode refreshMode)
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetCloudInfo: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.GetLoginUrl(global::DotNetApiInterface.ICanRunProvider icp, global::System.Security.SecureString password, out string loginUrl)
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetLoginUrl: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.GetLoginUrl(global::DotNetApiInterface.ICanRunProvider icp, out string loginUrl)
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetLoginUrl: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.GetLoginUrl(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, global::System.Security.SecureString password, out string loginUrl)
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetLoginUrl: the native core gives no function for it");
		}

		string global::DotNetApiInterface.IRegistrationHandler.GetProfileDirectory()
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetProfileDirectory: the native core gives no function for it");
		}

		string global::DotNetApiInterface.IRegistrationHandler.GetUserProfileDirectory(string userEmail)
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetUserProfileDirectory: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.LoginWithMasterkey(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, byte[] masterKey)
		{
			throw new System.NotSupportedException("WRegistrationHandler.LoginWithMasterkey: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.LoginWithPassword(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, global::System.Security.SecureString password)
		{
			throw new System.NotSupportedException("WRegistrationHandler.LoginWithPassword: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.Logout()
		{
			throw new System.NotSupportedException("WRegistrationHandler.Logout: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.PrepareRegister()
		{
			throw new System.NotSupportedException("WRegistrationHandler.PrepareRegister: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.RegisterUser(global::DotNetApiInterface.ICanRunProvider icp, string userEmail, global::System.Security.SecureString password, string firstName, string lastName, string invitationId, string referralId)
		{
			throw new System.NotSupportedException("WRegistrationHandler.RegisterUser: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.SendDeletionEmail(global::DotNetApiInterface.ICanRunProvider icp, string userEmail)
		{
			throw new System.NotSupportedException("WRegistrationHandler.SendDeletionEmail: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.VerifyCheck(global::DotNetApiInterface.ICanRunProvider icp, global::System.Security.SecureString password)
		{
			throw new System.NotSupportedException("WRegistrationHandler.VerifyCheck: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.VerifyCode(global::DotNetApiInterface.ICanRunProvider icp, string verifyCode, global::System.Security.SecureString password)
		{
			throw new System.NotSupportedException("WRegistrationHandler.VerifyCode: the native core gives no function for it");
		}

		global::DotNetApiInterface.Enums.GarrimexErrorCode global::DotNetApiInterface.IRegistrationHandler.VerifyResend(global::DotNetApiInterface.ICanRunProvider icp, global::System.Security.SecureString password)
		{
			throw new System.NotSupportedException("WRegistrationHandler.VerifyResend: the native core gives no function for it");
		}

		global::DotNetApiInterface.IRegistrationHandlerWriteLock global::DotNetApiInterface.IWriteLockable<global::DotNetApiInterface.IRegistrationHandlerWriteLock>.GetWriteLock()
		{
			throw new System.NotSupportedException("WRegistrationHandler.GetWriteLock: the native core gives no function for it");
		}
	}
}
