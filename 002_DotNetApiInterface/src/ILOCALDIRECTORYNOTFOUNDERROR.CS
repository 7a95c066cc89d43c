using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ILocalDirectoryNotFoundError : IGarrimexError
    {
        String DirectoryPath { get; }
    }
}
