using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class ILocalDirectoryNotFoundError : IGarrimexError
    {
        public abstract String DirectoryPath { get; }
    }
}
