/*
 * Builds managed copies of native path-attribute and sync-statistics structs by reading fields at
 * fixed byte offsets, so these offsets must match the native layout exactly. Every value is read
 * once, in the constructor.
 */
using std;
using DotNetApiInterface;
using DotNetApiInterface.Enums;


namespace CoreManagedWrapper
{
internal class WPathAttributes: DotNetApiInterface.PathAttributes
{
    public unsafe WPathAttributes(Garrimex.API.PathAttributes* data)
    {
        // Offsets 0 through 8 each hold one byte, which is cast directly to the matching enum.
        SyncStrategy = (SyncStrategy)(*(byte*)data);
        SelectiveSyncStrategy = (SelectiveSyncStrategy)(*((byte*)data + 1));
        DeletionStrategy = (DeletionStrategy)(*((byte*)data + 2));
        DownloadStrategy = (DownloadStrategy)(*((byte*)data + 3));
        MergeStrategy = (MergeStrategy)(*((byte*)data + 4));
        DateStrategy = (DateStrategy)(*((byte*)data + 5));
        ThreadingStrategy = (ThreadingStrategy)(*((byte*)data + 6));
        // Any nonzero byte counts as true.
        CaseSensitive = *((byte*)data + 7) != 0;
        PathType = (PathType)(*((byte*)data + 8));
        // A 4-byte int at offset 12 is reinterpreted as uint, so a stored -1 reads as 4294967295.
        Priority = (uint)*(int*)((byte*)data + 12);
    }


}

internal class WSyncStats: ASyncStats
{
    public unsafe WSyncStats(Garrimex.API.SyncStats* data)
    {
        // A uint status at offset 0 and a flag byte at offset 4 come before the counters.
        Status = (SyncStatsStatus)(*(uint*)data);
        IsInFileRushingMode = *((byte*)data + 4) != 0;
        // Thirteen 4-byte counters sit at offsets 8 through 56, in steps of 4, each reinterpreted
        // from int to uint.
        DownloadingFileCount = (uint)*(int*)((byte*)data + 8);
        UploadingFileCount = (uint)*(int*)((byte*)data + 12);
        IndexingFileCount = (uint)*(int*)((byte*)data + 16);
        WaitingFileCount = (uint)*(int*)((byte*)data + 20);
        InErrorFileCount = (uint)*(int*)((byte*)data + 24);
        FinishedWithErrorFileCount = (uint)*(int*)((byte*)data + 28);
        DownloadingDirCount = (uint)*(int*)((byte*)data + 32);
        UploadingDirCount = (uint)*(int*)((byte*)data + 36);
        IndexingDirCount = (uint)*(int*)((byte*)data + 40);
        WaitingDirCount = (uint)*(int*)((byte*)data + 44);
        InErrorDirCount = (uint)*(int*)((byte*)data + 48);
        FinishedWithErrorDirCount = (uint)*(int*)((byte*)data + 52);
        UnresolvedUriHintCount = (uint)*(int*)((byte*)data + 56);
        // The six sets sit 8 bytes apart, at offsets 60 through 100; each is marshalled into a
        // managed set when this object is constructed.
        NetworkSyncingFiles = Module1.MarshalFileSet((FileSetNative*)((byte*)data + 60));
        InErrorFiles = Module1.MarshalFileSet((FileSetNative*)((byte*)data + 68));
        FinishedWithErrorFiles = Module1.MarshalFileSet((FileSetNative*)((byte*)data + 76));
        NetworkSyncingDirs = Module1.MarshalDirectorySet((DirectorySetNative*)((byte*)data + 84));
        InErrorDirs = Module1.MarshalDirectorySet((DirectorySetNative*)((byte*)data + 92));
        FinishedWithErrorDirs = Module1.MarshalDirectorySet((DirectorySetNative*)((byte*)data + 100));
    }   
}
}
