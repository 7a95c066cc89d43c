/*
 * Entry point that builds version numbers, default workspace config and settings, proxy and
 * bandwidth settings, workspaces and progress providers. SaveStackTrace holds a StackTraceInterest
 * flag set, and GetUnmanagedObjects yields tuples of a type, a weak reference and a stack trace.
 */
using DotNetApiInterface.Enums;
using System.Collections.Generic;
using System;

namespace DotNetApiInterface
{
    public partial interface IZenlavoApiFactory
    {
        ABaseVersionNumber CreateBaseVersionNumber(uint major, uint minor, uint build);
        ABaseVersionNumber CreateBaseVersionNumber(Version version);
        WorkspaceConfig CreateDefaultWorkspaceConfig(string clientVariant, ABaseVersionNumber clientVersion);
        WorkspaceSettings CreateDefaultWorkspaceSettings();
        ProxySettings CreateProxySettings();
        BandwidthSettings CreateBandwidthSettings();

        IWorkspace CreateWorkspace(WorkspaceConfig config, WorkspaceSettings settings);
        IProgressProvider CreateProgressProvider();

        ApiStatistics GetApiStatistics();

        StackTraceInterest SaveStackTrace { get; set; }

        IEnumerable<Tuple<System.Type, WeakReference, System.Diagnostics.StackTrace>> GetUnmanagedObjects();
    }
}
