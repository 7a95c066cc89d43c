using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class IPathNotValidError : IGarrimexError
    {
        public abstract String RootPath { get; }
    }
}
