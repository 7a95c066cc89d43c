using DotNetApiInterface;

namespace CoreManagedWrapper
{
	partial class WWorkspaceSettings
	{
		/// The core's default settings (Garrimex::API::WorkspaceSettings) as the GUI changes them before CreateWorkspace.
		public static unsafe DotNetApiInterface.WorkspaceSettings createDefaultSettings()
		{
			Garrimex.API.WorkspaceSettings settings;
			Module1.WorkspaceSettings_CreateDefault(&settings);
			try
			{
				return Module1.WrapWorkspaceSettings(&settings);
			}
			finally
			{
				Module1.ReleaseWorkspaceSettings(&settings);
			}
		}
	}

	/// <summary>
	/// The log settings of a workspace (Garrimex::API::LogSystemSettings), read at the offsets
	/// Module1.WriteLogSystemSettings writes them.
	/// </summary>
	internal class WLogSystemSettings : DotNetApiInterface.ALogSystemSettings
	{
		public WLogSystemSettings()
		{
		}

		public unsafe WLogSystemSettings(Garrimex.API.LogSystemSettings* settings)
		{
			base.LogSendingEnabled = *((byte*)settings) != 0;
			base.LogDeletingEnabled = *((byte*)settings + 1) != 0;
			base.MinSeverityToAggregate = (DotNetApiInterface.Enums.LogSeverity)(*((byte*)settings + 2));
			base.MinSeverityToLog = (DotNetApiInterface.Enums.LogSeverity)(*((byte*)settings + 3));
		}
	}
}
