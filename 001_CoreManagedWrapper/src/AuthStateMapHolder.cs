namespace CoreManagedWrapper
{
	using Garrimex.Util;

	/// <summary>
	/// Holds a raw NativeAuthStateMap pointer; nothing here copies, owns or frees what it points
	/// to.
	/// </summary>
	internal class AuthStateMapHolder
	{
		public unsafe NativeAuthStateMap* nativeReference;

		public unsafe AuthStateMapHolder(NativeAuthStateMap *obj)
		{
			nativeReference = obj;
		}
	}
}
