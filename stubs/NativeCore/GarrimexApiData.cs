// Stand-in for the native Garrimex::API data classes whose fields 001 reads by name (32-bit MSVC layout:
// std::string 24 bytes, RelPath 12, DateTime 8, ResultBase 32, std::vector 12, std::optional = value + flag).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Garrimex.API
{
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	public struct APasswordCriteria
	{
		public int _actual_character_count, _minimum_character_count, _actual_uppercase_character_count, _actual_lowercase_character_count;
		public int _actual_digit_count, _minimum_uppercase_character_count, _minimum_lowercase_character_count, _minimum_digit_count;
	}

	[StructLayout(LayoutKind.Explicit, Size = 36)]
	[NativeCppClass]
	public struct APasswordValidationProblem
	{
		[FieldOffset(0)] public int _start;
		[FieldOffset(4)] public int _end;
		[FieldOffset(8)] public int _pattern;
		[FieldOffset(12)] public std.fp _subPattern;
	}

	[StructLayout(LayoutKind.Explicit, Size = 72)]
	[NativeCppClass]
	public struct APasswordValidationResult
	{
		[FieldOffset(0)] public APasswordCriteria criteria;
		[FieldOffset(32)] public int crack_time;
		[FieldOffset(36)] public int crack_time_unit;
		[FieldOffset(40)] public double entropy;
		[FieldOffset(48)] public int strength;
		[FieldOffset(56)] public std.hf problems;
	}

	[StructLayout(LayoutKind.Explicit, Size = 40)]
	[NativeCppClass]
	public struct ARmsUserCredentials
	{
		[FieldOffset(0)] public std.fp rms_email_address_;
		[FieldOffset(24)] public Garrimex.Util.fv rms_password_;
	}

	[StructLayout(LayoutKind.Sequential, Size = 14)]
	[NativeCppClass]
	public struct DrmRights
	{
		public byte _canView, _canEdit, _canDocEdit, _canExtract, _canViewRightsData, _canEditRightsData, _canObjModel;
		public byte _canExport, _canPrint, _isOwner, _canForward, _canReply, _canReplyAll, _canComment;
	}

	[StructLayout(LayoutKind.Explicit, Size = 64)]
	[NativeCppClass]
	public struct FileMetadata
	{
		[FieldOffset(0)] public std.fp etag;
		[FieldOffset(24)] public Garrimex.Util.DateTime modifiedAt;
		[FieldOffset(32)] public long sizeInBytes;
		[FieldOffset(40)] public uint rmsKeyVersion;
		[FieldOffset(48)] public long version;
		[FieldOffset(56)] public int hasThumbnail;
	}

	[StructLayout(LayoutKind.Explicit, Size = 52)]
	[NativeCppClass]
	public struct InvalidRelPath
	{
		[FieldOffset(0)] public Garrimex.Util.RelPath parentPath;
		[FieldOffset(12)] public std.fp childName;
		[FieldOffset(36)] public int pathType;
		[FieldOffset(40)] public std.bpo highlight;
	}

	[StructLayout(LayoutKind.Explicit, Size = 52)]
	[NativeCppClass]
	public struct MemberData
	{
		[FieldOffset(0)] public std.fp firstName;
		[FieldOffset(24)] public std.fp lastName;
		[FieldOffset(48)] public byte hasRmsCredentials;
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	[NativeCppClass]
	public struct InvitationLinkData { }

	// logging on at +0, the minimum severities to aggregate and to log at +2 and +3
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	public struct LogSystemSettings { }

	[StructLayout(LayoutKind.Explicit, Size = 0x48)]
	[NativeCppClass]
	public struct WorkspaceSettings
	{
		[FieldOffset(0)] public Garrimex.Util.ProxySettings proxySettings;
		[FieldOffset(0x44)] public LogSystemSettings logSystemSettings;
	}

	[NativeCppClass]
	public struct AdhocStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 44)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public Garrimex.Util.RelPath finalRelPath;
			[FieldOffset(12)] public Garrimex.Util.ResultBase operationResult;
		}
	}

	[NativeCppClass]
	public struct BatchAdhocStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 72)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public uint nrAllFiles;
			[FieldOffset(4)] public uint nrCompletedFiles;
			[FieldOffset(8)] public long sizeInBytes;
			[FieldOffset(16)] public Garrimex.Util.ResultBase operationResult;
			[FieldOffset(48)] public Garrimex.Util.ej activeOperations;
			[FieldOffset(60)] public Garrimex.Util.ek invalidRelPaths;
		}
	}

	[NativeCppClass]
	public struct DirectoryStates
	{
		// isLocal is followed by toBePulled (+1), pull recursion (+4), push recursion (+8), last operation (+28).
		[StructLayout(LayoutKind.Explicit, Size = 104)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public Garrimex.Util.RelPath relPath;
			[FieldOffset(12)] public std.fp dirId;
			[FieldOffset(36)] public byte isLocal;
			[FieldOffset(48)] public byte toBeDownloaded;
			[FieldOffset(68)] public Garrimex.Util.ResultBase error;
		}
	}

	[NativeCppClass]
	public struct FileStates
	{
		// isLocal is followed by toBePulled (+1) and the last operation (+16).
		[StructLayout(LayoutKind.Explicit, Size = 112)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public Garrimex.Util.DateTime timestamp;
			[FieldOffset(8)] public Garrimex.Util.RelPath relPath;
			[FieldOffset(20)] public std.fp fileId;
			[FieldOffset(48)] public long fileSize;
			[FieldOffset(56)] public byte isLocal;
			[FieldOffset(58)] public byte isRMSEncrypted;
			[FieldOffset(76)] public Garrimex.Util.ResultBase error;
		}
	}

	[NativeCppClass]
	public struct EncryptedLinkStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 184)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public Garrimex.Util.fv url;
			[FieldOffset(24)] public std.fp creatorEmail;
			[FieldOffset(48)] public std.fp creatorFirstName;
			[FieldOffset(72)] public std.fp creatorLastName;
			[FieldOffset(96)] public Garrimex.Util.DateTime creationDate;
			[FieldOffset(104)] public byte hasExpirationDate;
			[FieldOffset(112)] public Garrimex.Util.DateTime expirationDate;
			[FieldOffset(120)] public int usageCount;
			[FieldOffset(124)] public int usageLimit;
			[FieldOffset(128)] public byte isPasswordProtected;
			[FieldOffset(129)] public byte badPasswordTryLimitExceeded;
			[FieldOffset(132)] public std.fp message;
			[FieldOffset(160)] public long fileVersion;
			[FieldOffset(168)] public Garrimex.Util.RelPath filePath;
		}
	}

	[NativeCppClass]
	public struct InvitationLinkStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 160)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public Garrimex.Util.fv url;
			[FieldOffset(24)] public std.fp creatorEmail;
			[FieldOffset(48)] public std.fp creatorFirstName;
			[FieldOffset(72)] public std.fp creatorLastName;
			[FieldOffset(96)] public Garrimex.Util.DateTime creationDate;
			[FieldOffset(104)] public byte hasExpirationDate;
			[FieldOffset(112)] public Garrimex.Util.DateTime expirationDate;
			[FieldOffset(120)] public byte isPasswordProtected;
			[FieldOffset(121)] public byte badPasswordTryLimitExceeded;
			[FieldOffset(124)] public std.fp message;
			[FieldOffset(148)] public std.bpo constraints;
		}
	}

	[NativeCppClass]
	public struct LiveLinkStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 168)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public Garrimex.Util.fv url;
			[FieldOffset(24)] public std.fp creatorEmail;
			[FieldOffset(48)] public std.fp creatorFirstName;
			[FieldOffset(72)] public std.fp creatorLastName;
			[FieldOffset(96)] public Garrimex.Util.DateTime creationDate;
			[FieldOffset(104)] public byte hasExpirationDate;
			[FieldOffset(112)] public Garrimex.Util.DateTime expirationDate;
			[FieldOffset(120)] public int usageCount;
			[FieldOffset(124)] public int usageLimit;
			[FieldOffset(128)] public byte isPasswordProtected;
			[FieldOffset(129)] public byte badPasswordTryLimitExceeded;
			[FieldOffset(132)] public std.fp fileId;
			[FieldOffset(156)] public Garrimex.Util.RelPath relPath;
		}
	}

	[NativeCppClass]
	public struct MemberStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 200)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(0)] public std.fp email;
			[FieldOffset(24)] public int permission;
			[FieldOffset(28)] public std.fp inviterEmail;
			[FieldOffset(56)] public Garrimex.Util.DateTime invitationDate;
			[FieldOffset(64)] public Garrimex.Util.DateTime expirationDate;
			[FieldOffset(72)] public std.optional<MemberData> memberData;
			[FieldOffset(128)] public std.optional<InvitationLinkData> invitationLink;
		}
	}

	[NativeCppClass]
	public struct SessionStates
	{
		[StructLayout(LayoutKind.Explicit, Size = 16)]
		[NativeCppClass]
		public struct Data
		{
			[FieldOffset(8)] public Garrimex.Util.DateTime adminSessionTimeout;
		}
	}
}

namespace Garrimex.API
{
	[StructLayout(LayoutKind.Explicit, Size = 72)]
	[NativeCppClass]
	public struct FileActivity
	{
		[FieldOffset(0)] public std.fp modifier_user_email_;
		[FieldOffset(24)] public int action_;
		[FieldOffset(32)] public long change_stamp_;
		[FieldOffset(40)] public Garrimex.Util.DateTime timestamp_;
		[FieldOffset(48)] public Garrimex.Util.RelPath rel_path_;
		[FieldOffset(64)] public long version_;
	}

	[StructLayout(LayoutKind.Explicit, Size = 52)]
	[NativeCppClass]
	public struct FileActivityGroup
	{
		[FieldOffset(0)] public std.fp modifier_user_email_;
		[FieldOffset(24)] public int action_;
		[FieldOffset(28)] public Garrimex.Util.RelPath rel_path_;
		[FieldOffset(40)] public std.bpo occurrences_;
	}

	[StructLayout(LayoutKind.Explicit, Size = 80)]
	[NativeCppClass]
	public struct PermissionActivity
	{
		[FieldOffset(0)] public std.fp modifier_user_email_;
		[FieldOffset(24)] public int action_;
		[FieldOffset(32)] public long change_stamp_;
		[FieldOffset(40)] public Garrimex.Util.DateTime timestamp_;
		[FieldOffset(48)] public std.fp subject_user_email_;
		[FieldOffset(72)] public int from_permission_;
		[FieldOffset(76)] public int to_permission_;
	}
}

namespace Garrimex.API.UserLoginTypes
{
	// the registration data: first name, last name and email as std::string at +0, +24, +48
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	[NativeCppClass]
	public struct Data { }
}
