/*
 * Roaming profile steps numbered from Idle = 1 up to ChangingToDeviceEntity = 12; no member is
 * zero, so a default value matches no step.
 */
namespace DotNetApiInterface.Enums
{
    public enum RoamingProfileState : uint
    {
        Idle = 0x01,
        Refreshing,
        Uploading,
        Saving,
        Validating,
        RegisteringDevice,
        RevokingDevice,
        RetrievingEncryptionKey,
        RetrievingFreshEncryptionKey,
        GeneratingMissingEntities,
        UploadingAgreementCertificates,
        ChangingToDeviceEntity
    }
}
