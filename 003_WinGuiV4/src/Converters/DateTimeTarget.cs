/*
 * Lists the six display contexts that a date-time conversion can target.
 */
namespace WinGuiV4.Converters
{
    using WinGuiV4.Utilities;

    public enum DateTimeTarget
    {
        CloudBrowser,
        FileVersion,
        EncryptedLinkPast,
        EncryptedLinkFuture,
        PastInterval,
        CreditCardExpiration
    }
}
