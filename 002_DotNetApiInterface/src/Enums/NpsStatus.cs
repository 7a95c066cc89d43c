/*
 * NPS status values as a uint: NotAvailable 0, Available 1, Pending 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum NpsStatus : uint
    {
        NotAvailable,
        Available,
        Pending
    }
}
