namespace CoreManagedWrapper
{
	using Garrimex.Util;

	/// <summary>
	/// Holds a raw NativeEventArgs2 pointer; nothing here copies, owns or frees it.
	/// </summary>
	internal class VersionSentinelHolder
	{
		public unsafe NativeEventArgs2* nativeReference;

		public unsafe VersionSentinelHolder(NativeEventArgs2 *obj)
		{
			nativeReference = obj;
		}
	}
}
