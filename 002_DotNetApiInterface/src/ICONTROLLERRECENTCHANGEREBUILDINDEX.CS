using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public abstract class IControllerRecentChangeRebuildIndex : IGarrimexError
    {
        public abstract String Text { get; }
    }
}
