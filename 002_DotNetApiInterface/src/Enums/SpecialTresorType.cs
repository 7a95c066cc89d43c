/*
 * Special tresor kinds in one byte; NotSpecial is 0 and legacy comes last at 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum SpecialTresorType : byte
    {
        NotSpecial = 0,
        CameraUpload,
        EncryptedLinks,
        Default,
        // Names the GUI uses
        legacy,
    }
}
