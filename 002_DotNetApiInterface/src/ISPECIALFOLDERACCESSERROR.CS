using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ISpecialFolderAccessError : IGarrimexError
    {
        String RootPath { get; }
    }
}
