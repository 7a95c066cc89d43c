/*
 * Creates the wrapper implementations behind the API interfaces and reports global wrapper
 * bookkeeping: each Create method returns a new wrapper instance, while the statistics, object
 * listing and stack-trace setting all read or write shared state in Converters.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using Garrimex.Util;

using DotNetApiInterface;
using ProxySettings = DotNetApiInterface.ProxySettings;
using BandwidthSettings = DotNetApiInterface.BandwidthSettings;

namespace CoreManagedWrapper
{
	public partial class WZenlavoApiFactory : IZenlavoApiFactory
	{
		public virtual ABaseVersionNumber CreateBaseVersionNumber(Version version)
		{
			return new WBaseVersionNumber(version);
		}

		public virtual ABaseVersionNumber CreateBaseVersionNumber(uint major, uint minor, uint build)
		{
			return new WBaseVersionNumber(major, minor, build);
		}

		public virtual WorkspaceConfig CreateDefaultWorkspaceConfig(string clientVariant, ABaseVersionNumber clientVersion)
		{
			return WWorkspaceConfig.createDefaultConfig(clientVariant, clientVersion);
		}

		public virtual WorkspaceSettings CreateDefaultWorkspaceSettings()
		{
			return WWorkspaceSettings.createDefaultSettings();
		}

		public virtual ProxySettings CreateProxySettings()
		{
			return new WProxySettings();
		}

		public virtual BandwidthSettings CreateBandwidthSettings()
		{
			return new WBandwidthSettings();
		}

		public virtual IWorkspace CreateWorkspace(WorkspaceConfig config, WorkspaceSettings settings)
		{
			return new WWorkspace(config, settings);
		}
		
		public virtual IProgressProvider CreateProgressProvider()
		{
			return new WProgressProvider();
		}

		public virtual ApiStatistics GetApiStatistics()
		{
			// The four counters are read one after another, not as one snapshot, so they can
			// differ if objects are created or released between reads.
			var stats = new ApiStatistics();
			stats.UnmanagedClassesHeld = Converters.GetUnmanagedCount();
			stats.ConnectionsHeld = Converters.GetConnectionCount();
			stats.ReadLocksHeld = Converters.GetReadLockCount();
			stats.WriteLocksHeld = Converters.GetWriteLockCount();
			return stats;
		}

		/// <summary>
		/// Each tuple gives a tracked object's type, a weak reference that may no longer hold it,
		/// and a stack trace.
		/// </summary>
		public virtual System.Collections.Generic.IEnumerable<Tuple<System.Type, WeakReference, StackTrace>> GetUnmanagedObjects()
		{
			return Converters.GetUnmanagedObjects();
		}

		/// <summary>
		/// Changing this affects every wrapper's later disposal, since the dispose paths check the
		/// Creation flag of this shared value.
		/// </summary>
		public virtual StackTraceInterest SaveStackTrace {
			get {
				return Converters.saveStackTrace;
			}
			set {
				Converters.saveStackTrace = value;
			}
		}

	} // class WZenlavoApiFactory
}
