using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	using System;

	/// <summary>
	/// Represents an entry in the the recent changes list.
	/// </summary>
	public abstract class ARecentChangeRecord
	{
		/// <summary>
		/// [Return only]
		/// The unique id of the change.
		/// </summary>
		public IRuntimeId ChangeID { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The date and time when this change happened.
		/// </summary>
		public DateTime TimeStamp { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The id of the Tresor where the change happened.
		/// </summary>
		public IRuntimeId TresorID { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The type of the change.
		/// </summary>
		public ControllerRecentChangeType ChangeType { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The relative path within the Tresor of the changed item.
		/// </summary>
		public string RelPath { get; protected set; }
	}
}
