using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// Unlike the abstract data classes, this type is concrete and every member has a public
	/// setter. Unset members keep the zero value of their enum, false, or 0.
	/// </summary>
	public class PathAttributes
	{
		/// <summary>
		/// Synchronization strategy on that path.
		/// </summary>
		public SyncStrategy SyncStrategy { get; set; }

		/// <summary>
		/// Selective synchronization strategy on that path.
		/// </summary>
		public SelectiveSyncStrategy SelectiveSyncStrategy { get; set; }

		/// <summary>
		/// Deletion strategy on path.
		/// </summary>
		public DeletionStrategy DeletionStrategy { get; set; }

		/// <summary>
		/// Download strategy on path.
		/// </summary>
		public DownloadStrategy DownloadStrategy { get; set; }

		/// <summary>
		/// Merge strategy (merge with the target file).
		/// </summary>
		public MergeStrategy MergeStrategy { get; set; }

		/// <summary>
		/// Date strategy on path.
		/// </summary>
		public DateStrategy DateStrategy { get; set; }

		/// <summary>
		/// Option for multithreading.
		/// </summary>
		public ThreadingStrategy ThreadingStrategy { get; set; }

		/// <summary>
		/// Option for case sensitivity for given path:
		/// CaseSensitive = true / false.
		/// </summary>
		public bool CaseSensitive { get; set; }

		/// <summary>
		/// The type of the path (file or directory).
		/// </summary>
		public PathType PathType { get; set; }

		/// <summary>
		/// Object's priority level for processing.
		/// </summary>
		public uint Priority { get; set; }
	}
}
