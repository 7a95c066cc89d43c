using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface ITresorCannotMoveSubdirectoryError : IGarrimexError
    {
        IRuntimeId TresorID { get; }
    }
}
