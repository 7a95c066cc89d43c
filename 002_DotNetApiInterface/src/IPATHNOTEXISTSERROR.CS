using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    // Controller
    public interface IPathNotExistsError : IGarrimexError
    {
        String RootPath { get; }
    }
}
