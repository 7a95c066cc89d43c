using System;
using System.Linq;
using System.Security;

using DotNetApiInterface.Enums;



namespace DotNetApiInterface
{
	/// <summary>
	/// Representation of a directory.
	/// </summary>
	public abstract class ADirectoryData
	{
		/// <summary>
		/// [Return only]
		/// The relative path of the directory within the tresor.
		/// </summary>
		public string RelPath { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The id of the directory.
		/// </summary>
		public string FileId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the directory should be pushed to the server.
		/// </summary>
		public bool ToBePushed { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the directory should be pulled from the server.
		/// </summary>
		public bool ToBePulled { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The recursion of the pull.
		/// </summary>
		public uint PullRecursion { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The recursion of the push.
		/// </summary>
		public uint PushRecursion { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the directory should be downloaded.
		/// </summary>
		public bool ToBeDownloaded { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The last operation that was performed on the directory.
		/// </summary>
		public LastOperation LastOperation { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The latest error, if it exists.
		/// </summary>
		public IGarrimexError Error { get; protected set; }
	}

	/// <summary>
	/// Holds two independent disk flags. Nothing here ties them together, so both can be true at
	/// once.
	/// </summary>
	public abstract class ADiskSentinelData
	{
		public bool Full { get; protected set; }
		public bool Deleted { get; protected set; }
	}

	/// <summary>
	/// Representation of a file.
	/// </summary>
	public abstract class AFileData
	{
		/// <summary>
		/// [Return only]
		/// The timestamp of the file.
		/// </summary>
		public DateTime Timestamp { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The size of the file in bytes (0 for directories).
		/// </summary>
		public ulong FileSize { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The relative path of the file within the tresor.
		/// </summary>
		public string RelPath { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The id of the file.
		/// </summary>
		public string FileId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the file should be pushed to the server.
		/// </summary>
		public bool ToBePushed { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the file should be pulled from the server.
		/// </summary>
		public bool ToBePulled { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the file was RMS encrypted.
		/// </summary>
		public bool WasRMSEncrypted { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The last operation that was performed on the file.
		/// </summary>
		public LastOperation LastOperation { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The latest error, if it exists.
		/// </summary>
		public IGarrimexError Error { get; protected set; }
	}

	/// <summary>
	/// Metadata for a file or directory.
	/// </summary>
	public abstract class AFileMetadata
	{
		/// <summary>
		/// [Getter and Setter]
		/// Tells whether or not there is a thumbnail-image associated to the requested file.
		/// </summary>
		public ThumbnailPresence HasThumbnail { get; set; }

		/// <summary>
		/// [Return only]
		/// The timestamp of the file.
		/// </summary>
		public DateTime Timestamp { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The size of the file in bytes (0 for directories).
		/// </summary>
		public ulong FileSize { get; protected set; }

		/// <summary>
		/// [Getter and Setter]
		/// The etag of the file.
		/// </summary>
		public string Etag { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// Version of the file. Higher version means later file version.
		/// </summary>
		public ulong Version { get; set; }
		
		/// <summary>
		/// [Getter and Setter]
		/// The version of the key that is used for encryption.
		/// </summary>
		public uint KeyVersion { get; set; }
	}


	/// <summary>
	/// Thumbnail data. Does not contain infos about the file it belongs to.
	/// </summary>
	public abstract class AThumbnailMetadata
	{
		/// <summary>
		/// [Return-only]
		/// The thumbnail's binaries.
		/// </summary>
		public byte[] Image { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// The image orientation.
		/// </summary>
		public ImageOrientation Orientation { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// The width of the original image.
		/// </summary>
		public uint OriginalWidth { get; protected set; }

		/// <summary>
		/// [Return-only]
		/// The height of the original image.
		/// </summary>
		public uint OriginalHeight { get; protected set; }
	}
}
