using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class ISpecialFolderAccessError : IGarrimexError
    {
        public abstract String RootPath { get; }
    }
}
