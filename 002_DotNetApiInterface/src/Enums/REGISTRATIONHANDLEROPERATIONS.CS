namespace DotNetApiInterface.Enums
{
    public enum RegistrationHandlerOperations
    {
        RHO_Nothing = 0,
        RHO_PrepareRegister = 1,
        RHO_RegisterUser = 2,
        RHO_VerifyResend = 4,
        RHO_VerifyCode = 8,
        RHO_VerifyCheck = 16,
        RHO_LoadWithMasterKey = 32,
        RHO_LoadWithPassword = 64,
        RHO_SetCloudCredentials = 128,
        RHO_DeleteUser = 256,
        RHO_ChangePassword = 512,
        RHO_Logout = 1024,
        RHO_GetRoamingProfile = 2048,
        RHO_GetMessageHandler = 4096,
        RHO_GetLoginUrlForSelf = 8192,
        RHO_GetLoginUrlGeneral = 16384
    }
}
