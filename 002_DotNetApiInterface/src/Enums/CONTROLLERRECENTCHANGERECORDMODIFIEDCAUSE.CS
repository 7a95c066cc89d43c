namespace DotNetApiInterface.Enums
{
         public enum ControllerRecentChangeRecordModifiedCause : byte
    {
        Nothing, //none of the below, eg. when the file is modified but identical to the tresor object
        NotFile,  // when the file is modified that means: modified because it has converted to a folder
        DifferentFileSize,
        DifferentFileHash,
        DifferentModDate //for folders that means: modified because a child was modified
    };
}
