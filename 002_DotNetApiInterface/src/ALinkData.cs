using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	public abstract class ALiveLinkData
	{
		public SecureString Url { get; protected set; }
		public string CreatorEmail { get; protected set; }
		public string CreatorFirstName { get; protected set; }
		public string CreatorLastName { get; protected set; }
		public DateTime CreationDate { get; protected set; }
		public bool HasExpirationDate { get; protected set; }
		public DateTime ExpirationDate { get; protected set; }
		public uint UsageCount { get; protected set; }
		public uint UsageLimit { get; protected set; }
		public bool IsPasswordProtected { get; protected set; }
		public bool BadPasswordTryLimitExceeded { get; protected set; }
		public string FileId { get; protected set; }
		public string RelPath { get; protected set; }
		public bool IsDirectory { get; protected set; }
	}

	public abstract class AEncryptedLinkData
	{
		public SecureString Url { get; protected set; }
		public string CreatorEmail { get; protected set; }
		public string CreatorFirstName { get; protected set; }
		public string CreatorLastName { get; protected set; }
		public DateTime CreationDate { get; protected set; }
		public bool HasExpirationDate { get; protected set; }
		public DateTime ExpirationDate { get; protected set; }
		public uint UsageCount { get; protected set; }
		public uint UsageLimit { get; protected set; }
		public bool IsPasswordProtected { get; protected set; }
		public bool BadPasswordTryLimitExceeded { get; protected set; }
		public string Message { get; protected set; }
		public ulong FileVersion { get; protected set; }
		public string FilePath { get; protected set; }

		public bool IsExpired()
		{
			return HasExpirationDate && ExpirationDate.ToUniversalTime() < DateTime.UtcNow;
		}
	}

	public abstract class AInvitationLinkData
	{
		public SecureString Url { get; protected set; }
		public string CreatorEmail { get; protected set; }
		public string CreatorFirstName { get; protected set; }
		public string CreatorLastName { get; protected set; }
		public DateTime CreationDate { get; protected set; }
		public bool HasExpirationDate { get; protected set; }
		public DateTime ExpirationDate { get; protected set; }
		public bool IsPasswordProtected { get; protected set; }
		public bool BadPasswordTryLimitExceeded { get; protected set; }
		public string Message { get; protected set; }
		public IDictionary<string, KeyValuePair<InvitationLinkConstraintType, TresorPermissionType>> Constraints { get; protected set; }
	}
}
