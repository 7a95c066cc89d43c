using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// A core-style error made by the GUI itself: returned where a core call didn't run or failed in managed code.
    /// Its ErrorString starts with the code's name, so ToGarrimexErrorCode() reads the code back.
    /// </summary>
    public class WinZenlavoError : AGarrimexError
    {
        public WinZenlavoError(GarrimexErrorCode errorCode, string description)
            : base(errorCode)
        {
            ErrorString = string.IsNullOrEmpty(description) ? errorCode.ToString() : errorCode + ": " + description;
        }

        public static IGarrimexError CreateNoError()
        {
            return new WinZenlavoError(GarrimexErrorCode.NoError, null);
        }

        public static IGarrimexError CreateUnknownError(string description)
        {
            return new WinZenlavoError(GarrimexErrorCode.UnknownError, description);
        }

        public static IGarrimexError CreateComplexError(GarrimexErrorCode errorCode)
        {
            return new WinZenlavoError(errorCode, null);
        }
    }
}
