namespace WinGuiV4.DRM.ZenlavoRmsLibrary.Bootstrapping
{
    /// <summary>
    /// https://tools.ietf.org/html/rfc3961
    /// see 7.5.1. Key Usage Numbers (RFC4120)
    /// </summary>
    public enum KeyUsage
    {
        /// <summary>
        /// Numbers come from the Kerberos key usage table; the peer must use the same number or the
        /// checksums differ.
        /// </summary>
        ChecksumByInitiator = 23, // initiator calculates checksum (21 for data decrypted with Kerberos login, 1 according to default)
        ChecksumByAcceptor = 25 // acceptor calculates checksum (22 for data decrypted with Kerberos login, 2 according to default)
    }
}
