using DotNetApiInterface;

// The conversions the API classes of src/Api share: a core result into the API's error, a progress or can-run provider
// and proxy settings into the core's.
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

	// the can-run providers the factory hands out (CreateStoppableCanRunProvider) are progress providers of the core
	internal unsafe static Garrimex.Util.ProgressProvider* ToNativeCanRunProvider(ICanRunProvider icp)
	{
		return ToNativeProgressProvider(icp as IProgressProvider);
	}

	internal unsafe static Garrimex.Util.ProxySettings* MarshalProxySettings(Garrimex.Util.ProxySettings* p, DotNetApiInterface.ProxySettings proxySettings)
	{
		*(byte*)p = (byte)proxySettings.ProxyType;
		ToCppString((std.fp*)((byte*)p + 4), proxySettings.ProxyHost);
		*(ushort*)((byte*)p + 28) = proxySettings.ProxyPort;
		*((byte*)p + 30) = (byte)(proxySettings.UseAuth ? 1 : 0);
		ToCppString((std.fp*)((byte*)p + 32), proxySettings.ProxyUser);
		ToCppSecret((Garrimex.Util.fv*)((byte*)p + 56), proxySettings.ProxyPass);
		return p;
	}

	internal unsafe static Garrimex.API.WorkspaceSettings* MarshalWorkspaceSettings(Garrimex.API.WorkspaceSettings* p, DotNetApiInterface.WorkspaceSettings settings)
	{
		MarshalProxySettings((Garrimex.Util.ProxySettings*)p, settings.ProxySetting);
		WriteLogSystemSettings((Garrimex.API.LogSystemSettings*)((byte*)p + 0x44), settings.LogSettings);
		return p;
	}

	// a native array of std::string, freed with FreeCppStrings
	internal unsafe static std.fp* ToCppStrings(System.Collections.Generic.ICollection<string> values)
	{
		var array = (std.fp*)@new((uint)(values.Count * sizeof(std.fp)));
		int i = 0;
		foreach (string value in values)
		{
			ToCppString(array + i++, value);
		}
		return array;
	}

	internal unsafe static void FreeCppStrings(std.fp* array, int count)
	{
		for (int i = 0; i < count; i++)
		{
			hcd(array + i, true, 0u);
		}
		delete(array);
	}

	// a native array of Garrimex::Util::RunTimeID, freed with delete
	internal unsafe static Garrimex.Util.RunTimeID* ToNativeRunTimeIds(System.Collections.Generic.ICollection<IRuntimeId> ids)
	{
		var array = (Garrimex.Util.RunTimeID*)@new((uint)(ids.Count * sizeof(Garrimex.Util.RunTimeID)));
		int i = 0;
		foreach (IRuntimeId id in ids)
		{
			kzl(array + i++, id.Id);
		}
		return array;
	}

	// Garrimex::Util::DateTime: seconds since 1970-01-01 UTC
	internal static long ToNativeDateTime(System.DateTime time)
	{
		return (long)(time.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
	}
}
