using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// PrimaryIdentifier is stored apart from Identifiers, and nothing here requires it to appear
	/// in that array.
	/// </summary>
	public abstract class TwoFactorOption
	{
		/// <summary>
		/// Two factor type.
		/// </summary>
		public TwoFactorType Type { get; protected set; }

		/// <summary>
		/// Indicator if this type of two factor authentication is set as default.
		/// </summary>
		public bool IsDefault { get; protected set; }

		/// <summary>
		/// Available identifiers for given two factor authentication type.
		/// </summary>
		public SecureString[] Identifiers { get; protected set; }

		/// <summary>
		/// Primary identifier, used for authentication.
		/// </summary>
		public SecureString PrimaryIdentifier { get; protected set; }
	}

	/// <summary>
	/// Several options can be listed, and nothing here limits IsDefault to a single option.
	/// </summary>
	public abstract class AAuthHandlerData
	{
		/// <summary>
		/// [Return only]
		/// True if the user is logged in.
		/// </summary>
		public bool IsLoggedIn { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The available two factor authentication options.
		/// </summary>
		public TwoFactorOption[] TwoFactorOptions { get; protected set; }
	}
}
