namespace DotNetApiInterface.Enums
{
    public enum VersionStable : uint
    {
        Unknown = 1, // displayed as: //unknown, checking... or just: no connection // Grayed out
        Supported, // displayed as: supported: v++.++.++
        Deprecated, // displayed as: deprecated: v++.++.++ -- update soon
        Unsupported // displayed as: unsupported: v++.++.++ -- update required
    }
}
