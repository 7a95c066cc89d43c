/*
 * Abstract snapshot of sync progress. It holds unsigned per-state counters for files and for
 * directories. It also holds dictionaries that map a string key to a shared owner of a state
 * record, for the items that are syncing over the network, in error, or finished with error. Every
 * member has a protected setter, so only a subclass fills the snapshot and consumers only read it.
 */
using System.Collections.Generic;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Native;
using DotNetApiInterface.Structs;
using SHA_256 = DotNetApiInterface.Struct256;

namespace DotNetApiInterface {
	public abstract class AControllerSyncStateData
	{
		public uint DownloadingFileCount { get; protected set; }
		public uint UploadingFileCount { get; protected set; }
		public uint IndexingFileCount { get; protected set; }
		public uint WaitingFileCount { get; protected set; }
		public uint InErrorFileCount { get; protected set; }
		public uint FinishedWithErrorFileCount { get; protected set; }

		public uint DownloadingDirCount { get; protected set; }
		public uint UploadingDirCount { get; protected set; }
		public uint IndexingDirCount { get; protected set; }
		public uint WaitingDirCount { get; protected set; }
		public uint InErrorDirCount { get; protected set; }
		public uint FinishedWithErrorDirCount { get; protected set; }
		/// <summary>
		/// A counter with no matching dictionary, unlike the file and directory counters above.
		/// </summary>
		public uint UnresolvedUriHintCount { get; protected set; }

		/// <summary>
		/// Each value wraps a record typed by FileStable and FileUnstable, so the item's state can
		/// be checked with IsInState against those enums.
		/// </summary>
		public Dictionary<string, IConstSharedOwner<IStateRecord<FileStable, FileUnstable, AFileData>>> NetworkSyncingFiles { get; protected set; }
		public Dictionary<string, IConstSharedOwner<IStateRecord<FileStable, FileUnstable, AFileData>>> InErrorFiles { get; protected set; }
		public Dictionary<string, IConstSharedOwner<IStateRecord<FileStable, FileUnstable, AFileData>>> FinishedWithErrorFiles { get; protected set; }

		/// <summary>
		/// These are the directory counterparts, typed by DirectoryStable and DirectoryUnstable,
		/// whose numbering differs from the file enums.
		/// </summary>
		public Dictionary<string, IConstSharedOwner<IStateRecord<DirectoryStable, DirectoryUnstable, ADirectoryData>>> NetworkSyncingDirs { get; protected set; }
		public Dictionary<string, IConstSharedOwner<IStateRecord<DirectoryStable, DirectoryUnstable, ADirectoryData>>> InErrorDirs { get; protected set; }
		public Dictionary<string, IConstSharedOwner<IStateRecord<DirectoryStable, DirectoryUnstable, ADirectoryData>>> FinishedWithErrorDirs { get; protected set; }
	}
}
