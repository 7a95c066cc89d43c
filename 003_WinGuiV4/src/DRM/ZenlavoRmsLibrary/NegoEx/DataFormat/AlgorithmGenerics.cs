/*
 * Enumerates checksum schemes and the Kerberos checksum type numbers.
 */
namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    public enum ChecksumScheme
    {
        Unknown,
        Rfc3961
    }

    /// <summary>
    /// https://tools.ietf.org/html/rfc3961
    /// </summary>
    public enum KerberosChecksumType
    {
        /// <summary>
        /// These are the fixed RFC 3961 registry numbers and must keep their values. Number 11 is
        /// not a member.
        /// </summary>
        Crc32 = 1,
        RsaMd4 = 2,
        RsaMd4Des = 3,
        DesMac = 4,
        DesMacK = 5,
        RsaMd4DesK = 6,
        RsaMd5 = 7,
        RsaMd5Des = 8,
        RsaMd5Des3 = 9,
        Sha1v1 = 10,
        HmacSha1Des3Kd = 12,
        HmacSha1Des3 = 13,
        Sha1v2 = 14, // must not be used to create checksums
        HmacSha1_96Aes128 = 15, // RFC3962
        HmacSha1_96Aes256 = 16, // RFC3962
    }
}
