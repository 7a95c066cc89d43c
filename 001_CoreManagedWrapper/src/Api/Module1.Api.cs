using DotNetApiInterface;

// The conversions the API classes of src/Api share: a core result into the API's error, a progress provider and
// proxy settings into the core's.
internal partial class Module1
{
	internal unsafe static IGarrimexError WrapResult(Garrimex.Util.ResultBase* result)
	{
		if (kdm(result))
		{
			IGarrimexError error = WrapGarrimexError(osx(result));
			hcd(&osx(result)->message, true, 0u);
			return error;
		}
		return new CoreManagedWrapper.WGarrimexError();
	}

	internal unsafe static Garrimex.Util.ProgressProvider* ToNativeProgressProvider(IProgressProvider pp)
	{
		var provider = pp as CoreManagedWrapper.NativeProgressProvider;
		if (provider == null)
		{
			return null;
		}
		return provider.real();
	}

	internal unsafe static Garrimex.Util.ProxySettings* MarshalProxySettings(Garrimex.Util.ProxySettings* p, DotNetApiInterface.ProxySettings mconfig)
	{
		*(byte*)p = (byte)mconfig.ProxyType;
		ToCppString((std.fp*)((byte*)p + 4), mconfig.ProxyHost);
		*(ushort*)((byte*)p + 28) = mconfig.ProxyPort;
		*((byte*)p + 30) = (byte)(mconfig.UseAuth ? 1 : 0);
		ToCppString((std.fp*)((byte*)p + 32), mconfig.ProxyUser);
		ToCppSecret((Garrimex.Util.fv*)((byte*)p + 56), mconfig.ProxyPass);
		return p;
	}

	internal unsafe static Garrimex.API.WorkspaceSettings* MarshalWorkspaceSettings(Garrimex.API.WorkspaceSettings* p, DotNetApiInterface.WorkspaceSettings msettings)
	{
		MarshalProxySettings((Garrimex.Util.ProxySettings*)p, msettings.ProxySetting);
		WriteLogSystemSettings((Garrimex.API.LogSystemSettings*)((byte*)p + 0x44), msettings.LogSettings);
		return p;
	}
}
