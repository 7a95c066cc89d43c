/*
 * Share container attributes as int values: None 0, Hidden 1, NoQuota 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum ShareContainerAttribute : int
    {
        None = 0x00,
        Hidden,
        NoQuota
    }
}
