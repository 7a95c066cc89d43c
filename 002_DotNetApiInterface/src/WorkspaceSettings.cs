using System;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// Configuration a workspace is created with (IZenlavoApiFactory.CreateDefaultWorkspaceConfig).
	public abstract class WorkspaceConfig
	{
	}

	/// Settings a workspace is created with (IZenlavoApiFactory.CreateDefaultWorkspaceSettings).
	public abstract class WorkspaceSettings
	{
		public ProxySettings ProxySetting { get; set; }
		public ALogSystemSettings LogSettings { get; set; }
	}

	public abstract class ProxySettings
	{
		public ProxyType ProxyType { get; set; }
		public string ProxyHost { get; set; }
		public ushort ProxyPort { get; set; }
		public bool UseAuth { get; set; }
		public string ProxyUser { get; set; }
		public SecureString ProxyPass { get; set; }
	}

	public abstract class BandwidthSettings
	{
		public ulong MaxDownloadSpeed { get; set; }
		public ulong MaxUploadSpeed { get; set; }
	}

	public abstract class ThreadConfig
	{
		public uint ThreadPriority { get; set; }
		public uint SyncHighPriorityCount { get; set; }
		public uint SyncPullCount { get; set; }
		public uint SyncPushCount { get; set; }
		public uint SyncGeneralCount { get; set; }
		public uint SyncPushHintGeneratorCount { get; set; }
		public uint ReloadTresorCount { get; set; }
		public ulong StartFileRushingModeAt { get; set; }
		public ulong StopFileRushingModeAt { get; set; }
	}

	public abstract class DeadlockDetectionConfig
	{
		public bool OutputTypeGraph { get; set; }
		public bool OutputInstanceGraph { get; set; }
		public bool DrawSafeParts { get; set; }
	}

	/// Counts of the core objects the managed side holds (IZenlavoApiFactory.GetApiStatistics).
	public class ApiStatistics
	{
		public long UnmanagedClassesHeld { get; set; }
		public long ConnectionsHeld { get; set; }
		public long ReadLocksHeld { get; set; }
		public long WriteLocksHeld { get; set; }
	}
}
