
// Members that the classes of WValidator.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;
	unsafe partial class WValidator
	{
		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateDeviceName(string name)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Module1.ToCppString(&nativeName, name);
			Module1.Validator_ValidateDeviceName(&r, this.nativeObject, &nativeName);
			Module1.hcd(&nativeName, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateDomain(string domain)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeDomain;
			Module1.ToCppString(&nativeDomain, domain);
			Module1.Validator_ValidateDomain(&r, this.nativeObject, &nativeDomain);
			Module1.hcd(&nativeDomain, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateEmailAddress(string email)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeEmail;
			Module1.ToCppString(&nativeEmail, email);
			Module1.Validator_ValidateEmailAddress(&r, this.nativeObject, &nativeEmail);
			Module1.hcd(&nativeEmail, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateFSPath(string fsPath)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeFsPath;
			Module1.ToCppString(&nativeFsPath, fsPath);
			Module1.Validator_ValidateFSPath(&r, this.nativeObject, &nativeFsPath);
			Module1.hcd(&nativeFsPath, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidatePassword(global::System.Security.SecureString password, out global::DotNetApiInterface.APasswordValidationResult strength)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.fv secret;
			Garrimex.API.APasswordValidationResult result;
			Module1.Validator_ValidatePassword(&r, this.nativeObject, Module1.ToCppSecret(&secret, password), &result);
			strength = new WPasswordValidationResult(&result);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateRelPath(string relPath)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeRelPath;
			Module1.ToCppString(&nativeRelPath, relPath);
			Module1.Validator_ValidateRelPath(&r, this.nativeObject, &nativeRelPath);
			Module1.hcd(&nativeRelPath, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateTresorName(string name)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Module1.ToCppString(&nativeName, name);
			Module1.Validator_ValidateTresorName(&r, this.nativeObject, &nativeName);
			Module1.hcd(&nativeName, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IValidator.ValidateUserName(string first, string last)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeFirst;
			std.fp nativeLast;
			Module1.ToCppString(&nativeFirst, first);
			Module1.ToCppString(&nativeLast, last);
			Module1.Validator_ValidateUserName(&r, this.nativeObject, &nativeFirst, &nativeLast);
			Module1.hcd(&nativeFirst, true, 0u);
			Module1.hcd(&nativeLast, true, 0u);
			return Module1.WrapResult(&r);
		}
	}
}
