using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ICloudPathNotExistsError : IGarrimexError
    {
        String CloudPath { get; }
    }
}
