namespace DotNetApiInterface.Enums
{
    public enum LogoutMode : byte
    {
        KeepAll,
        DeleteLoginSecret,
        DeleteLoginToken,
        DeleteUserProfile,
        DeleteUserData
    }
}
