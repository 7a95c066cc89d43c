using System;

namespace DotNetApiInterface
{
	public abstract class ABaseVersionNumber
	{
		public uint Major { get; protected set; }
		public uint Minor { get; protected set; }
		public uint Build { get; protected set; }
	}

	public abstract class ACompleteVersionNumber : ABaseVersionNumber
	{
		public uint Core { get; protected set; }
	}

	public abstract class AVersionSentinelData
	{
		public string ClientVariant { get; protected set; }
		public string UniqueId { get; protected set; }
		public DateTime LastRefresh { get; protected set; }
		public ACompleteVersionNumber VersionNumber { get; protected set; }
	}

	public abstract class AUpdaterData
	{
	}
}
