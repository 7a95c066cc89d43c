using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// Content of a single file on which we're operating.
	/// <para />
	/// Object enumerating what we did with the file/list of files.
	/// </summary>
	public abstract class AAdhocData
	{
		/// <summary>
		/// The path of the file on which we're operating, relative to the tresor's root folder.
		/// </summary>
		public string FinalRelPath { get; protected set; }

		/// <summary>
		/// The type of the path (file or directory).
		/// </summary>
		public PathType PathKind { get; protected set; }

		/// <summary>
		/// Operation result with following information:
		/// 1. Success/failure flag
		/// 2. Associated internal error code 
		/// 3. Associated internal error message.
		/// </summary>
		public IGarrimexError OperationResult { get; protected set; }
	}
}
