namespace DotNetApiInterface.Enums
{
        public enum ControllerRecentChangeRecordLocalStatus : byte
    {
        /// <summary>
        /// The file or folder does not exist on the local file system
        /// </summary>
		NotExists, 
        /// <summary>
        /// The file or folder is modified in comparison with the tresor object on the local file system
        /// </summary>
		Modified,
        /// <summary>
        /// The file or folder is not modified in comparison with the tresor object on the local file system
        /// </summary>
		NotModified,
        /// <summary>
        /// It cannot be reliably determined whether the file or folder in question is modified in comparison with the tresor object on the local file system.
        /// </summary>
		Unknown // not possible to deterministically determine
    };
}
