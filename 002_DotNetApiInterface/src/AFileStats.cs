using System;

namespace DotNetApiInterface
{
	/// <summary>
	/// Contains metadata about the requested file/directory.
	/// Metadata contains: timestamp of the requested file/directory,
	///                    file size = 0 for directories / > 0 in bytes for files,
	///                    file hash = empty for directories / non-empty for files.
	/// </summary>
	public abstract class AFileStats
	{
		/// <summary>
		/// Timestamp of the file/directory with time and date.
		/// </summary>
		public DateTime Timestamp { get; protected set; }

		/// <summary>
		/// Size of the file in bytes (0 for directories).
		/// </summary>
		public ulong FileSize { get; protected set; }

		/// <summary>
		/// Hash of the file.
		/// Empty for directories.
		/// </summary>
		public string FileHash { get; protected set; }
	}
}
