/*
 * Describes one ad hoc operation on a tresor: an operation type, relative and full file and
 * directory path lists, a target folder and a root. Equals and GetHashCode both use the same eight
 * properties, so tasks with the same contents compare as equal. List properties are compared
 * through ListEquals and hashed through ListHash. ContainsSomethingToDo reports whether any of the
 * path lists holds an entry.
 */
using System;
using System.Collections.Generic;
using WinGuiV4.Utilities;

namespace WinGuiV4.DataStore
{
	[Serializable]
	public class TresorAdHocTask
	{
		public string TresorUri { get; set; }
		public OperationType Operation { get; set; }
		public List<string> FileRelPaths { get; set; }
		public List<string> DirRelPaths { get; set; }
		public string TargetFolder { get; set; }
		public List<string> FileFullPaths { get; set; }
		public List<string> DirFullPaths { get; set; }
		public string Root { get; set; }

		public override bool Equals(object obj)
		{
			if (!(obj is TresorAdHocTask))
				return false;

			var t = obj as TresorAdHocTask;
			// The XOR makes the tasks unequal when only one side is null. When both sides are null
			// they count as equal and the value comparison is skipped.
			if (((TresorUri != null) ^ (t.TresorUri != null)) || ((TresorUri != null) && (TresorUri != t.TresorUri)))
				return false;

			if ((Operation != t.Operation))
				return false;

			if (((TargetFolder == null) ^ (t.TargetFolder == null)) || ((TargetFolder != null) && (TargetFolder != t.TargetFolder)))
				return false;

			if (((FileRelPaths != null) ^ (t.FileRelPaths != null)) || ((FileRelPaths != null) && (!FileRelPaths.ListEquals(t.FileRelPaths))))
				return false;

			if (((DirRelPaths != null) ^ (t.DirRelPaths != null)) || ((DirRelPaths != null) && (!DirRelPaths.ListEquals(t.DirRelPaths))))
				return false;

			if (((FileFullPaths != null) ^ (t.FileFullPaths != null)) || ((FileFullPaths != null) && (!FileFullPaths.ListEquals(t.FileFullPaths))))
				return false;

			if (((DirFullPaths != null) ^ (t.DirFullPaths != null)) || ((DirFullPaths != null) && (!DirFullPaths.ListEquals(t.DirFullPaths))))
				return false;

			if (((Root != null) ^ (t.Root != null)) || ((Root != null) && (Root != t.Root)))
				return false;
		
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = (TresorUri != null ? TresorUri.GetHashCode() : 0);
				// Each property is folded in as hash times 397, XOR that property's hash.
				// Unchecked lets the multiplication wrap around instead of throwing.
				hashCode = (hashCode * 397) ^ (int) Operation;
				hashCode = (hashCode * 397) ^ ListHash(FileRelPaths);
				hashCode = (hashCode * 397) ^ ListHash(DirRelPaths);
				hashCode = (hashCode * 397) ^ (TargetFolder != null ? TargetFolder.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ ListHash(FileFullPaths);
				hashCode = (hashCode * 397) ^ ListHash(DirFullPaths);
				hashCode = (hashCode * 397) ^ (Root != null ? Root.GetHashCode() : 0);
				return hashCode;
			}
		}

		/// <summary>
		/// The result depends on order, so lists holding "a","b" and "b","a" usually hash
		/// differently. A null list and an empty list both hash to 0, and null entries add 0.
		/// </summary>
		private static int ListHash(List<string> list)
		{
			if (list == null)
				return 0;
			var hash = 0;
			foreach (var s in list)
				hash = (hash * 397) ^ (s != null ? s.GetHashCode() : 0);
			return hash;
		}

		public bool ContainsSomethingToDo()
		{
			// Only the four path lists count here, so TargetFolder or Root alone means nothing to
			// do. An empty list is treated the same as a null one.
			return (FileRelPaths != null && FileRelPaths.Count > 0) ||
				   (DirRelPaths != null && DirRelPaths.Count > 0) ||
				   (FileFullPaths != null && FileFullPaths.Count > 0) ||
				   (DirFullPaths != null && DirFullPaths.Count > 0);
		}
	}
}
