
// Members that the classes of WValidator.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class WValidator
	{
		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateDeviceName(string name)
		{
			throw new System.NotSupportedException("WValidator.ValidateDeviceName: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateDomain(string domain)
		{
			throw new System.NotSupportedException("WValidator.ValidateDomain: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateEmailAddress(string email)
		{
			throw new System.NotSupportedException("WValidator.ValidateEmailAddress: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateFSPath(string fsPath)
		{
			throw new System.NotSupportedException("WValidator.ValidateFSPath: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidatePassword(global::System.Security.SecureString password, out global::DotNetApiInterface.APasswordValidationResult strength)
		{
			throw new System.NotSupportedException("WValidator.ValidatePassword: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateRelPath(string relPath)
		{
			throw new System.NotSupportedException("WValidator.ValidateRelPath: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateTresorName(string name)
		{
			throw new System.NotSupportedException("WValidator.ValidateTresorName: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateUserName(string first, string last)
		{
			throw new System.NotSupportedException("WValidator.ValidateUserName: the native core gives no function for it");
		}
	}
}
