using System.Security;

namespace DotNetApiInterface
{
	/// <summary>
	/// The credentials and hosts are held as SecureString rather than string, so reading them needs
	/// an explicit conversion. They have protected setters, so only a derived type can assign them.
	/// </summary>
	public abstract class ADrmData
	{
		/// <summary>
		/// Each derived type decides which of the properties must be present for the data to count
		/// as valid. Check it before using the data for authentication.
		/// </summary>
		public abstract bool IsValid();

		/// <summary>
		/// [Setter only]
		/// The email to be used for authentication against DRAREVEL.
		/// </summary>
        public SecureString Email { get; protected set; }

		/// <summary>
		/// [Setter only]
		/// The user's password, used for authentication against DRAREVEL.
		/// </summary>
        public SecureString Password { get; protected set; }

		/// <summary>
		/// [Setter Only]
		/// The host or IPv4 of the DRAREVEL tenant.
		/// </summary>
        public SecureString TenantHost { get; protected set; }

		/// <summary>
		/// [Setter Only]
		/// The host or IPv4 of DRAREVEL's actual platform, which is a different server to the tenant's.
		/// </summary>
		public SecureString ServerHost { get; protected set; }

		/// <summary>
		/// [Setter Only]
		/// A valid DRAREVEL addin base URL.
		/// </summary>
		public SecureString AddinBaseUrl { get; protected set; }
	}

	/// <summary>
	/// Rights of the user on the object currently active.
	/// </summary>
	public abstract class DrmRights
	{
		/// <summary>
		/// [Return only]
		/// Indicator for whether it is safe to show a (read-only) view of the object's contents.
		/// </summary>
		public bool CanView { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether an object can be modified.
		/// </summary>
		public bool CanEdit { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether an (MS Office typically) object may be modified in the usual office application while protected.
		/// </summary>
		public bool CanDocEdit { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether the object's contents may be exported without protection.
		/// </summary>
		public bool CanExtract { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether rights may be viewed.
		/// </summary>
		public bool CanViewRightsData { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether the rights can be edited.
		/// </summary>
		public bool CanEditRightsData { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether the usual native object model for the object is usable.
		/// </summary>
		public bool CanObjModel { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether the object's content may be exported as an already protected object.
		/// </summary>
		public bool CanExport { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Indicator for whether the object may be printed.
		/// </summary>
		public bool CanPrint { get; protected set; }

		/// <summary>
		/// [Return only, for email]
		/// Indicator for whether the user is the owner of an email.
		/// </summary>
		public bool IsOwner { get; protected set; }

		/// <summary>
		/// [Return only, for email]
		/// Indicator for whether an email may be forwarded.
		/// </summary>
		public bool CanForward { get; protected set; }

		/// <summary>
		/// [Return only, for email]
		/// Indicator for whether an email may be replied to.
		/// </summary>
		public bool CanReply { get; protected set; }

		/// <summary>
		/// [Return only, for email]
		/// Indicator for whether an email may broadcast-replied to.
		/// </summary>
		public bool CanReplyAll { get; protected set; }

		/// <summary>
		/// [Return only, for email]
		/// Indicator for whether an email may be commented on.
		/// </summary>
		public bool CanComment { get; protected set; }
	}
}
