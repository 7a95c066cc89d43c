using System.Security;
using System;

namespace DotNetApiInterface
{
	/// <summary>
	/// Domain data. Mostly for users responsible for domain management.
	/// </summary>
	public abstract class ADomainHandlerData
	{
		/// <summary>
		/// [Return-only]
		/// True if the domain recovery workflow is currently enabled.
		/// </summary>
		public bool IsRecoveryEnabled { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// True if the domain recovery needs to be accepted.
		/// </summary>
		public bool NeedToAcceptDomainRecovery { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// If the domain is administered and has a valid admin certificate, its email is stored here, otherwise empty.
		/// </summary>
		public string AdminEmail { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// If there is a valid recovery certificate for the domain, the fingerprint is stored here, otherwise empty.
		/// </summary>
		public string RecoveryCertFingerprint { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// If there is a valid recovery certificate for the domain, the certificate's unique id is stored here, otherwise empty.
		/// </summary>
		public string RecoveryCertUniqueId { get; protected set; }
	}

	/// <summary>
	/// Group data for domain management.
	/// </summary>
	public abstract class ADomainGroupData
	{
		/// <summary>
		/// [Return only]
		/// The guid of the domain group object.
		/// </summary>
		public string Guid { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The name of the domain group object.
		/// </summary>
		public string Name { get; protected set; }
	}

	/// <summary>
	/// Member data for domain management.
	/// </summary>
	public abstract class ADomainMemberHandlerData
	{
		/// <summary>
		/// [Return only]
		/// The GUID of the member.
		/// </summary>
		public string Guid { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The email of the member.
		/// </summary>
		public string Email { get; protected set; }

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
		/// [Getter and Setter]
		/// The status the membership is currently in.
		/// </summary>
		public Enums.DomainStatus Status { get; set; }

		/// <summary>
		/// [Return only]
		/// The GUID of the group the membership is associated with.
		/// </summary>
		public string GroupGuid { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The group's RuntimeId.
		/// </summary>
		public IRuntimeId GroupId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the member is an administrator.
		/// </summary>
		public bool IsAdmin { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the member is a co-administrator.
		/// </summary>
		public bool IsCoAdmin { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the member is a recovery administrator.
		/// </summary>
		public bool IsRecoveryAdmin { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The id of the recovery cert given to the member.
		/// </summary>
		public string RecoveryCertId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The expiration date of the member's recovery cert.
		/// </summary>
		public DateTime RecoveryExpirationDate { get; protected set; }
	}

	/// <summary>
	/// Device data for domain management.
	/// </summary>
	public abstract class ADomainDeviceData
	{
		/// <summary>
		/// [Return only]
		/// The id of the device.
		/// </summary>
		public string Id { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The name of the device.
		/// </summary>
		public string Name { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The platform under which the device is running.
		/// </summary>
		public string Platform { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The date the device has been created.
		/// </summary>
		public DateTime CreationDate { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The date the device has been revoked.
		/// </summary>
		public DateTime RevocationDate { get; protected set; }
	}
}
