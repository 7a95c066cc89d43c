using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// A path on which a batch operation has failed.
	/// </summary>
	public abstract class InvalidRelPath : IComparable
	{
		/// <summary>
		/// The relative path of the parent directory.
		/// </summary>
		public string ParentRelPath { get; protected set; }

		/// <summary>
		/// The name of the item within the parent directory.
		/// </summary>
		public string ChildName { get; protected set; }

		/// <summary>
		/// The type of the item (file or directory).
		/// </summary>
		public PathType ChildType { get; protected set; }

		/// <summary>
		/// The highlighted parts of the path.
		/// </summary>
		public string[] Highlight { get; protected set; }

		/// <summary>
		/// An argument that is not an InvalidRelPath, including null, gives -1, so this instance
		/// sorts before it.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is InvalidRelPath))
			{
				return -1;
			}
			InvalidRelPath other = obj as InvalidRelPath;
			// The operands are reversed (other before this), so ordering is descending. A parent
			// "a" against another's "b" gives a positive result, putting "a" after "b".
			int parentComparison = string.Compare(other.ParentRelPath, ParentRelPath, StringComparison.InvariantCulture);
			if (parentComparison != 0)
			{
				return parentComparison;
			}
			int childComparison = string.Compare(other.ChildName, ChildName, StringComparison.InvariantCulture);
			// ChildType only breaks ties between equal child names, and it is also compared in
			// reverse.
			if (childComparison == 0 && ChildType != other.ChildType)
			{
				return other.ChildType.CompareTo(ChildType);
			}
			return childComparison;
		}
	}
}
