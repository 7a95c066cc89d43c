using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// Snapshot of sync progress: counts per state for files and directories, plus path-keyed maps
	/// of the affected records. The counts are separate properties, and nothing here keeps a count
	/// equal to the size of its map.
	/// </summary>
	public abstract class ASyncStats
	{
		
		public SyncStatsStatus Status { get; protected set; }

		/// <summary>
		/// If we're in file rushing mode.
		/// </summary>
		public bool IsInFileRushingMode { get; protected set; }

		//file statistics:

		/// <summary>
		/// Count of files that are downloading.
		/// </summary>
		public uint DownloadingFileCount { get; protected set; }

		/// <summary>
		/// Count of files that are uploading.
		/// </summary>
		public uint UploadingFileCount { get; protected set; }

		/// <summary>
		/// Count of files that are indexing.
		/// </summary>
		public uint IndexingFileCount { get; protected set; }

		/// <summary>
		/// Count of files that are waiting.
		/// </summary>
		public uint WaitingFileCount { get; protected set; }

		/// <summary>
		/// Count of files that are in error state.
		/// </summary>
		public uint InErrorFileCount { get; protected set; }

		/// <summary>
		/// Count of files that are finished with error.
		/// </summary>
		public uint FinishedWithErrorFileCount { get; protected set; }

		//directory statistics:

		/// <summary>
		/// Count of directories currently being downloaded.
		/// </summary>
		public uint DownloadingDirCount { get; protected set; }

		/// <summary>
		/// Count of directories currently being uploaded.
		/// </summary>
		public uint UploadingDirCount { get; protected set; }

		/// <summary>
		/// Count of directories that are indexing.
		/// </summary>
		public uint IndexingDirCount { get; protected set; }

		/// <summary>
		/// Count of directories that are waiting.
		/// </summary>
		public uint WaitingDirCount { get; protected set; }

		/// <summary>
		/// Count of directories that are in error state.
		/// </summary>
		public uint InErrorDirCount { get; protected set; }

		/// <summary>
		/// Count of directories that are finished with error.
		/// </summary>
		public uint FinishedWithErrorDirCount { get; protected set; }

		//uri's:

		public uint UnresolvedUriHintCount { get; protected set; }

		//path maps:
		public Dictionary<string, IConstSharedOwner<IStateRecord<FileState, AFileData>>> NetworkSyncingFiles { get; protected set; }

		/// <summary>
		/// Keyed by path string. The values are IConstSharedOwner handles to file state records,
		/// not the records themselves.
		/// </summary>
		public Dictionary<string, IConstSharedOwner<IStateRecord<FileState, AFileData>>> InErrorFiles { get; protected set; }

		public Dictionary<string, IConstSharedOwner<IStateRecord<FileState, AFileData>>> FinishedWithErrorFiles { get; protected set; }


		/// <summary>
		/// The directory maps mirror the file maps but hold DirectoryState and ADirectoryData
		/// records.
		/// </summary>
		public Dictionary<string, IConstSharedOwner<IStateRecord<DirectoryState, ADirectoryData>>> NetworkSyncingDirs { get; protected set; }

		public Dictionary<string, IConstSharedOwner<IStateRecord<DirectoryState, ADirectoryData>>> InErrorDirs { get; protected set; }

		public Dictionary<string, IConstSharedOwner<IStateRecord<DirectoryState, ADirectoryData>>> FinishedWithErrorDirs { get; protected set; }





	}
}
