namespace DotNetApiInterface
{
	using Enums;


	/// <summary>
	/// The drive handler (= Tresor Drive).
	/// </summary>
	public abstract class ADriveHandlerData
	{
		/// <summary>
		/// [Return only]
		/// The mount path of the drive.
		/// </summary>
		public string MountPath { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The latest error, if it exists.
		/// </summary>
		public IGarrimexError Error { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if the drive is ready to take requests.
		/// </summary>
		public bool IsWorking { get; protected set; }
	}
}
