using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class ICloudPathNotExistsError : IGarrimexError
    {
        public abstract String CloudPath { get; }
    }
}
