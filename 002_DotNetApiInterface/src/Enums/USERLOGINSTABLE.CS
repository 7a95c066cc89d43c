namespace DotNetApiInterface.Enums
{
    public enum UserLoginStable
    {
        ULS_NotLoggedIn = 1, // displayed as: Log in
        ULS_Unverified, // displayed as: Verification is required
        ULS_MissingCloudCredentials, // displayed as: Log in without Master Key
        ULS_Ready // display: none
    }
}
