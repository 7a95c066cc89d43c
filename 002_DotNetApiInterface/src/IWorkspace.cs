/*
 * Top-level workspace that hands out the version and network sentinels, drive handler, global
 * profile, validator and log system. It manages auth handlers by runtime id: creating one returns
 * its id through out, and that id is then used to fetch or destroy it. GetAuthHandlerList exposes
 * their states as a shared map with events. It also holds config, settings, proxy settings,
 * random-data helpers, file download, tracing and the temp directory.
 */
using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IWorkspace : ICoreObject, IDisposable
    {
        IVersionSentinelTransactions GetVersionSentinel();

        INetworkSentinelTransactions GetNetworkSentinel();

        /// Multiple objects
        IConstSharedOwner<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<AuthState, AAuthHandlerData>>> GetAuthHandlerList();

        IAuthHandlerTransactions CreateAuthHandler(out IRuntimeId id);

        IAuthHandlerTransactions GetAuthHandler(IRuntimeId id);

        IGarrimexError GetAvailableLanguages(IProgressProvider icp, bool refresh, out IDictionary<string, string> availableLanguages);

        void DestroyAuthHandler(IRuntimeId id);

        /// Optional Objects
        IValidator GetValidator();

        /// Logging API
        ILogSystem GetLogSystem();

        WorkspaceConfig GetConfig();

        WorkspaceSettings GetSettings();

        void SetProxySettings(ProxySettings proxySettings);

        void CriticalShutdown();

        void AddEntropy(byte[] buffer, double entropy);

        SecureString GenerateRandomBlock(UInt32 size);

        IGarrimexError DownloadFile(IProgressProvider pp, string url, string fileName, out string downloadedFilePath);

        IDriveHandlerTransactions GetDriveHandler();

        IGlobalProfileTransactions GetGlobalProfile();

        IGarrimexError StartTracing(string filePath, SortedSet<TraceCategory> categories);

        IGarrimexError StopTracing();

        IGarrimexError GetTempDirectory(out string tempDirectory);
    }
}
