using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface IPathNotValidError : IGarrimexError
    {
        String RootPath { get; }
    }
}
