/*
 * Enums for update signature checks. UpdateVerificationResult reports the outcome of checking an
 * update's signer, while the internal enums mirror the numeric fields and result codes of the
 * Windows WinVerifyTrust API. Those values are native constants and must keep their numbers.
 */
namespace WinGuiV4.Updater
{
    using System;

    /// <summary>
    /// UnknownError is the value 0, so an unset result reads as an unknown error, not as NoError.
    /// </summary>
    public enum UpdateVerificationResult
    {
        UnknownError,
        NoError,
        SubjectHasNoEqual,
        SubjectKeyIsNull,
        AbbreveationIsInvalid,
        AbbreveationUsedMore,
        AbbreveationInRequirementsInvalid,
        UnverifiedEmbeddedSignature,
        SubjectContainsInvalidCharacter,
        InvalidSignatureAlgorithm
    }

    internal enum WinTrustDataChoice : uint
    {
        File = 1,
        Catalog = 2,
        Blob = 3,
        Signer = 4,
        Certificate = 5
    }

    /// <summary>
    /// These are bit flags combined with OR, and each member is a distinct bit. For example,
    /// RevocationCheckChain | DisableMD2andMD4 gives 0x2040.
    /// </summary>
    [Flags]
    internal enum WinTrustDataProvFlags : uint
    {
        UseIe4TrustFlag = 0x00000001,
        NoIe4ChainFlag = 0x00000002,
        NoPolicyUsageFlag = 0x00000004,
        RevocationCheckNone = 0x00000010,
        RevocationCheckEndCert = 0x00000020,
        RevocationCheckChain = 0x00000040,
        RevocationCheckChainExcludeRoot = 0x00000080,
        SaferFlag = 0x00000100,
        HashOnlyFlag = 0x00000200,
        UseDefaultOsverCheck = 0x00000400,
        LifetimeSigningFlag = 0x00000800,
        CacheOnlyUrlRetrieval = 0x00001000,
        DisableMD2andMD4 = 0x00002000
    }

    internal enum WinTrustDataRevocationChecks : uint
    {
        None = 0,
        WholeChain = 1
    }

    /// <summary>
    /// A WinVerifyTrust call made with Verify keeps state open, and a later call with Close must
    /// release it.
    /// </summary>
    internal enum WinTrustDataStateAction : uint
    {
        Ignore = 0x00000000,
        Verify = 1,
        Close = 2,
        AutoCache = 3,
        AutoCacheFlush = 4
    }

    internal enum WinTrustDataUIChoice : uint
    {
        All = 1,
        None = 2,
        NoBad = 3,
        NoGood = 4
    }

    internal enum WinTrustDataUIContext : uint
    {
        Execute = 0,
        Install = 1
    }

    /// <summary>
    /// The type is uint because these HRESULT codes set the top bit: 0x800B0001 exceeds
    /// int.MaxValue.
    /// </summary>
    internal enum WinVerifyTrustResult : uint
    {
        Success = 0,
        ProviderUnknown = 0x800B0001,
        ActionUnknown = 0x800B0002,
        SubjectFormUnknown = 0x800B0003,
        SubjectNotTrusted = 0x800B0004,
        FileNotSigned = 0x800B0100,
        SubjectExplicitlyDistrusted = 0x800B0111,
        SignatureOrFileCorrupt = 0x80096010,
        SubjectCertExpired = 0x800B0101,
        SubjectCertificateRevoked = 0x800B010,
    }
}
