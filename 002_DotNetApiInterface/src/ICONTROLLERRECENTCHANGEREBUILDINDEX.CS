using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IControllerRecentChangeRebuildIndex : IGarrimexError
    {
        String Text { get; }
    }
}
