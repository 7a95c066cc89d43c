using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public abstract class ITresorCannotMoveSubdirectoryError : IGarrimexError
    {
        public abstract IRuntimeId TresorID { get; }
    }
}
