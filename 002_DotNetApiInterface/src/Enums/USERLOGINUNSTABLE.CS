namespace DotNetApiInterface.Enums
{
    public enum UserLoginUnstable
    {
        ULS_LoggingInWithMasterkey = 1, // displayed as: Logging in... (with Masterkey),
        ULS_LoggingInWithPassword, // displayed as: Logging in...,
        ULS_Registering, // displayed as: Registering...,
        ULS_CheckingAndOrSettingCloudCredentials, // displayed as: Checking cloud credentials...,
        ULS_CheckingVerification, // displayed as: Waiting for account verification... or just: Checking verification...
        ULS_PasswordChanging, // displayed as: Changing passwords...
        ULS_LoggingOut
    }
}
