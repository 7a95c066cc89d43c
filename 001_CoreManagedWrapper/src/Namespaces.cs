// Namespaces that the decompiled files name in their using-headers but that hold no types of their own
// (the C++ namespaces of the native core and of the first API layout); declared here so the usings resolve.
namespace Util { }
namespace API { }
namespace NotificationSystems { }
namespace unbounded_allocator_interface { }
namespace uint128_lib { }
namespace CoreNativeWrapper { }
namespace DotNetApiInterface.Exceptions { }
namespace DotNetApiInterface.TresorClasses { }
namespace DotNetApiInterface.TresorClasses.SessionSentinel { }
namespace DotNetApiInterface.Path { }
