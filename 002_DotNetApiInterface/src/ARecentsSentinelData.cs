using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// Declares no members of its own. It only gives policy sentinel data a shared base type.
	/// </summary>
	public abstract class APolicySentinelData
	{
	}

	/// <summary>
	/// Recent wall data.
	/// </summary>
	public abstract class ARecentsWallData
	{
		/// <summary>
		/// The status the wall data is currently in.
		/// </summary>
		public RecentsWallLoadState LoadState { get; protected set; }

		/// <summary>
		/// Number of unseen groups.
		/// </summary>
		public uint UnseenGroupCount { get; protected set; }

		/// <summary>
		/// Excludes certain kinds of changes from appearing in the recents wall.
		/// </summary>
		public SortedSet<ActivityAction> ExcludedActions { get; set; }
	}
}
