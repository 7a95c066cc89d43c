using System.Security;
using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
	/// <summary>
	/// An additional set of information typically used when inviting a user to a tresor via an invitation link, as a guest.
	/// </summary>
	public abstract class AAdditionalInvitationLinkData
	{
		/// <summary>
		/// [Return only]
		/// The id of the link which has been created for the invitation.
		/// </summary>
		public IRuntimeId LinkID { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The URL of the invitation link.
		/// </summary>
		public SecureString Url { get; protected set; }
	}

	/// <summary>
	/// A tresor member.
	/// </summary>
	public abstract class AMemberData
	{
		/// <summary>
		/// [Return only]
		/// The email address of the member.
		/// </summary>
		public string Email { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The permission the member has for the tresor.
		/// </summary>
		public TresorPermissionType Permission { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The email of the member who invited the member.
		/// </summary>
		public string InviterEmail { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The date the member was invited to the tresor.
		/// </summary>
		public DateTime InvitationDate { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The date the invitation expires.
		/// </summary>
		public DateTime ExpirationDate { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Additional data about a registered user, typically personal data (first name, last name).
		/// </summary>
		public AAdditionalMemberData MemberData { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Additional data about a guest user.
		/// </summary>
		public AAdditionalInvitationLinkData InvitationLink { get; protected set; }
	}

	/// <summary>
	/// An additional set of information typically used to preserve individual user's personal data such as name.
	/// </summary>
	public abstract class AAdditionalMemberData
	{
		/// <summary>
		/// [Return only]
		/// The first name of the member.
		/// </summary>
		public string FirstName { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The last name of the member.
		/// </summary>
		public string LastName { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the member has RMS credentials.
		/// </summary>
		public bool HasRmsCredentials { get; protected set; }
	}
}
