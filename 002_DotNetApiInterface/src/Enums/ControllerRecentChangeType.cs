/*
 * Six kinds of recent sync change as bytes 1 to 6. Each pairs an action (upload or download,
 * update, delete) with the side where it happened, cloud or local. Zero matches no member.
 */
namespace DotNetApiInterface.Enums
{
    public enum ControllerRecentChangeType : byte
    {
        ItemUploadedToCloud = 1,     //ControllerRecentChangeType.ItemUploadedToCloud;
        ItemDownloadedLocally = 2,   //ControllerRecentChangeType.ItemDownloadedLocally;
        ItemUpdatedInCloud = 3,      //ControllerRecentChangeType.ItemUpdatedInCloud;
        ItemUpdatedLocally = 4,      //ControllerRecentChangeType.ItemUpdatedLocally;
        ItemDeletedInCloud = 5,      //ControllerRecentChangeType.ItemDeletedInCloud;
        ItemDeletedLocally = 6,      //ControllerRecentChangeType.ItemDeletedLocally;
    };
}
