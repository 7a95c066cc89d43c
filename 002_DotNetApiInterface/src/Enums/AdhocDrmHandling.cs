/*
 * Byte choices for DRM handling: keep the protection, decrypt it, or remove it.
 */
namespace DotNetApiInterface.Enums
{
    public enum AdhocDrmHandling : byte
    {
        KeepDrm = 0,     // kKeepDrm,
        DecryptDrm = 1,  // kDecryptDrm,
        RemoveDrm = 2,   // kRemoveDrm,
    };
}
