using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// Provides stats about a batch of files/directories in a specified path; all paths that have failed
	/// the operation are collected separately as invalid relative paths.
	/// Info about failed operations is:
	/// 1. Parent path of the item
	/// 2. Name and path type (file or a directory) of the item
	/// 3. Highlighted parts of the path.
	/// </summary>
	public abstract class ABatchAdhocData
	{
		/// <summary>
		/// Total number of files we're operating on.
		/// </summary>
		public uint NumberOfAllFiles { get; protected set; }

		/// <summary>
		/// Total number of completed files amongst all we're operating on.
		/// Does not include failed ones added to InvalidRelPaths.
		/// </summary>
		public uint NumberOfCompletedFiles { get; protected set; }

		/// <summary>
		/// Total size of all files we're operating on.
		/// </summary>
		public ulong TotalSizeInBytes { get; protected set; }

		/// <summary>
		/// Operations currently part of the batch.
		/// </summary>
		public IConstStateRecordMapWithEvent<string, IStateRecord<AdhocState, AAdhocData>> ActiveOperations { get; protected set; }

		/// <summary>
		/// Operations that have failed in a being part of the batch.
		/// </summary>
		public IConstSetWithEvent<InvalidRelPath> InvalidRelPaths { get; protected set; }

		/// <summary>
		/// Operation result with following information:
		/// 1. Success/failure flag
		/// 2. Associated internal error code
		/// 3. Associated internal error message.
		/// </summary>
		public IGarrimexError OperationResult { get; protected set; }
	}
}
