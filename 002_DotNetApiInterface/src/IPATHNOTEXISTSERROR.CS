using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    // Controller
    public abstract class IPathNotExistsError : IGarrimexError
    {
        public abstract String RootPath { get; }
    }
}
