// Namespaces the first commit imports (using-directives) that hold nothing of their own yet.

namespace DotNetApiInterface
{
    /// SHA-256 hash value (target of the SHA_256 using-alias).
    public struct Struct256
    {
    }
}

namespace DotNetApiInterface.Exceptions
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.Interfaces
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.Native
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.Structs
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.Path
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.TresorClasses
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.TresorClasses.SessionSentinel
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.Connections
{
    public static class NamespacePlaceholder
    {
    }
}

namespace DotNetApiInterface.Connections.ConnFileV1x0
{
    public static class NamespacePlaceholder
    {
    }
}
