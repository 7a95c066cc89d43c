using System;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The configuration a workspace is created with (Garrimex::API::WorkspaceConfig): made by the core with its
	/// defaults for the client's variant and version, handed back to the core by WWorkspace.
	/// </summary>
	internal unsafe partial class WWorkspaceConfig : DotNetApiInterface.WorkspaceConfig, IDisposable
	{
		protected unsafe Garrimex.API.WorkspaceConfig* nativeObject;
		protected long objNum;

		public unsafe WWorkspaceConfig(Garrimex.API.WorkspaceConfig* config)
		{
			nativeObject = Module1.WorkspaceConfig_Copy((Garrimex.API.WorkspaceConfig*)Module1.@new((uint)sizeof(Garrimex.API.WorkspaceConfig)), config);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsd());
		}

		public static unsafe DotNetApiInterface.WorkspaceConfig createDefaultConfig(string clientVariant, ABaseVersionNumber clientVersion)
		{
			std.fp variant;
			Garrimex.API.BaseVersionNumber version;
			Garrimex.API.WorkspaceConfig config;
			Module1.ToCppString(&variant, clientVariant);
			*(int*)&version = (int)clientVersion.Major;
			*((int*)&version + 1) = (int)clientVersion.Minor;
			*((int*)&version + 2) = (int)clientVersion.Build;
			Module1.WorkspaceConfig_CreateDefault(&config, &variant, &version);
			try
			{
				return Module1.WrapWorkspaceConfig(&config);
			}
			finally
			{
				Module1.WorkspaceConfig_Destroy(&config);
				Module1.hcd(&variant, true, 0u);
			}
		}

		public unsafe Garrimex.API.WorkspaceConfig* GetNative()
		{
			if (nativeObject == null)
			{
				throw new NullReferenceException();
			}
			return nativeObject;
		}

		public virtual unsafe void forceDispose()
		{
			Garrimex.API.WorkspaceConfig* p = nativeObject;
			nativeObject = null;
			if (p != null)
			{
				Module1.WorkspaceConfig_Destroy(p);
				Module1.delete(p);
			}
			Converters.DecrementUnmanagedCount(objNum);
		}

		public void Dispose()
		{
			forceDispose();
			GC.SuppressFinalize(this);
		}

		~WWorkspaceConfig()
		{
			forceDispose();
		}
	}
}
