using System;

namespace DotNetApiInterface
{
	/// <summary>
	/// Data about roaming: who made the password certificate, and when.
	/// </summary>
	public abstract class ARoamingProfileData
	{
		/// <summary>
		/// [Return only]
		/// The password certificate creators email.
		/// </summary>
		public string PasswordCertCreatorEmail { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The creation date of the password certificate.
		/// </summary>
		public DateTime PasswordCertCreationDate { get; protected set; }
	}
}
