using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The core's workspace (Garrimex::API::Workspace): WZenlavoApiFactory.CreateWorkspace makes it from a config and
	/// settings; it hands out the sentinels, auth handlers, validator, log system, drive handler and global profile.
	/// </summary>
	internal unsafe partial class WWorkspace : IWorkspace
	{
		protected unsafe Garrimex.Util.NativeWorkspace* nativeObject;
		protected long objNum;

		public unsafe WWorkspace(WorkspaceConfig config, WorkspaceSettings settings)
		{
			Garrimex.API.WorkspaceSettings nativeSettings;
			Module1.WorkspaceSettings_CreateDefault(&nativeSettings);
			Module1.MarshalWorkspaceSettings(&nativeSettings, settings);
			try
			{
				nativeObject = (Garrimex.Util.NativeWorkspace*)Module1.@new((uint)sizeof(Garrimex.Util.NativeWorkspace));
				Module1.Workspace_Create(nativeObject, ((WWorkspaceConfig)config).GetNative(), &nativeSettings);
			}
			finally
			{
				Module1.ReleaseWorkspaceSettings(&nativeSettings);
			}
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsd());
		}

		public unsafe bool IsNull()
		{
			return nativeObject == null || Module1.Workspace_IsNull(nativeObject);
		}

		public unsafe Garrimex.Util.NativeWorkspace* real()
		{
			if (IsNull())
			{
				throw new NullReferenceException();
			}
			return nativeObject;
		}

		public virtual IVersionSentinelTransactions GetVersionSentinel()
		{
			Garrimex.Util.ajm sentinel;
			return Module1.WrapVersionSentinelTransactions(Module1.Workspace_GetVersionSentinel(&sentinel, real()));
		}

		public virtual INetworkSentinelTransactions GetNetworkSentinel()
		{
			Garrimex.Util.alm sentinel;
			return Module1.WrapNetworkSentinelTransactions(Module1.Workspace_GetNetworkSentinel(&sentinel, real()));
		}

		public virtual IConstSharedOwner<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<AuthState, AAuthHandlerData>>> GetAuthHandlerList()
		{
			Garrimex.Util.NativeAuthHandlerMap list;
			return Module1.WrapConstStateRecordMap(Module1.Workspace_GetAuthHandlerList(&list, real()));
		}

		public virtual IAuthHandlerTransactions CreateAuthHandler(out IRuntimeId id)
		{
			Garrimex.Util.bwt handler;
			Garrimex.Util.RunTimeID nativeId;
			Module1.Workspace_CreateAuthHandler(&handler, real(), &nativeId);
			id = new WRuntimeId(&nativeId);
			return Module1.WrapAuthHandlerTransactions(&handler);
		}

		public virtual IAuthHandlerTransactions GetAuthHandler(IRuntimeId id)
		{
			Garrimex.Util.bwt handler;
			Garrimex.Util.RunTimeID nativeId;
			Module1.kzl(&nativeId, id.Id);
			return Module1.WrapAuthHandlerTransactions(Module1.Workspace_GetAuthHandler(&handler, real(), &nativeId));
		}

		public virtual void DestroyAuthHandler(IRuntimeId id)
		{
			Garrimex.Util.RunTimeID nativeId;
			Module1.kzl(&nativeId, id.Id);
			Module1.Workspace_DestroyAuthHandler(real(), &nativeId);
		}

		public virtual IGarrimexError GetAvailableLanguages(IProgressProvider icp, bool refresh, out IDictionary<string, string> availableLanguages)
		{
			Garrimex.Util.ResultBase result;
			std.fr languages;
			Module1.Workspace_GetAvailableLanguages(&result, real(), Module1.ToNativeProgressProvider(icp), refresh, &languages);
			availableLanguages = Module1.jky(&languages);
			return Module1.WrapResult(&result);
		}

		public virtual IValidator GetValidator()
		{
			Garrimex.Util.NativeValidator validator;
			return Module1.WrapValidator(Module1.Workspace_GetValidator(&validator, real()));
		}

		public virtual ILogSystem GetLogSystem()
		{
			Garrimex.Util.ajl logSystem;
			return Module1.WrapLogSystem(Module1.Workspace_GetLogSystem(&logSystem, real()));
		}

		public virtual WorkspaceConfig GetConfig()
		{
			return Module1.WrapWorkspaceConfig(Module1.Workspace_GetConfig(real()));
		}

		public virtual WorkspaceSettings GetSettings()
		{
			return Module1.WrapWorkspaceSettings(Module1.Workspace_GetSettings(real()));
		}

		public virtual void SetProxySettings(ProxySettings proxySettings)
		{
			Garrimex.Util.ProxySettings settings;
			Module1.MarshalProxySettings(&settings, proxySettings);
			Module1.Workspace_SetProxySettings(real(), &settings);
		}

		public virtual void CriticalShutdown()
		{
			Module1.Workspace_CriticalShutdown(real());
		}

		public virtual void AddEntropy(byte[] buffer, double entropy)
		{
			fixed (byte* p = buffer)
			{
				Module1.Workspace_AddEntropy(real(), p, (uint)buffer.Length, entropy);
			}
		}

		public virtual SecureString GenerateRandomBlock(uint size)
		{
			Garrimex.Util.fv block;
			return Module1.gzp(Module1.Workspace_GenerateRandomBlock(&block, real(), size));
		}

		public virtual IGarrimexError DownloadFile(IProgressProvider pp, string url, string fileName, out string downloadedFilePath)
		{
			Garrimex.Util.ResultBase result;
			std.fp nativeUrl, nativeFileName, path;
			Module1.ToCppString(&nativeUrl, url);
			Module1.ToCppString(&nativeFileName, fileName);
			Module1.ToCppString(&path, null);
			Module1.Workspace_DownloadFile(&result, real(), Module1.ToNativeProgressProvider(pp), &nativeUrl, &nativeFileName, &path);
			downloadedFilePath = Module1.ReadCppString(&path);
			Module1.hcd(&nativeUrl, true, 0u);
			Module1.hcd(&nativeFileName, true, 0u);
			Module1.hcd(&path, true, 0u);
			return Module1.WrapResult(&result);
		}

		public virtual IDriveHandlerTransactions GetDriveHandler()
		{
			Garrimex.Util.adx handler;
			return Module1.WrapDriveHandlerTransactions(Module1.Workspace_GetDriveHandler(&handler, real()));
		}

		public virtual IGlobalProfileTransactions GetGlobalProfile()
		{
			Garrimex.Util.ajk profile;
			return Module1.WrapGlobalProfileTransactions(Module1.Workspace_GetGlobalProfile(&profile, real()));
		}

		public virtual IGarrimexError StartTracing(string filePath, SortedSet<TraceCategory> categories)
		{
			Garrimex.Util.ResultBase result;
			std.fp path;
			var nativeCategories = new uint[categories.Count];
			int i = 0;
			foreach (var category in categories)
			{
				nativeCategories[i++] = (uint)category;
			}
			Module1.ToCppString(&path, filePath);
			fixed (uint* p = nativeCategories)
			{
				Module1.Workspace_StartTracing(&result, real(), &path, p, (uint)nativeCategories.Length);
			}
			Module1.hcd(&path, true, 0u);
			return Module1.WrapResult(&result);
		}

		public virtual IGarrimexError StopTracing()
		{
			Garrimex.Util.ResultBase result;
			return Module1.WrapResult(Module1.Workspace_StopTracing(&result, real()));
		}

		public virtual IGarrimexError GetTempDirectory(out string tempDirectory)
		{
			Garrimex.Util.ResultBase result;
			std.fp directory;
			Module1.ToCppString(&directory, null);
			Module1.Workspace_GetTempDirectory(&result, real(), &directory);
			tempDirectory = Module1.ReadCppString(&directory);
			Module1.hcd(&directory, true, 0u);
			return Module1.WrapResult(&result);
		}

		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeWorkspace* p = nativeObject;
			nativeObject = null;
			if (p != null)
			{
				Module1.Workspace_Destroy(p);
				Module1.delete(p);
			}
			Converters.DecrementUnmanagedCount(objNum);
		}

		public void Dispose()
		{
			forceDispose();
			GC.SuppressFinalize(this);
		}

		~WWorkspace()
		{
			forceDispose();
		}
	}
}
