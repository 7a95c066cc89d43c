/*
 * Holds a raw NativeActivityWallState pointer; nothing here copies, owns or frees the object it
 * points to.
 */
namespace CoreManagedWrapper
{
	using Garrimex.Util;

	internal class ActivityWallStateHolder
	{
		public unsafe NativeActivityWallState* nativeReference;

		public unsafe ActivityWallStateHolder(NativeActivityWallState *obj)
		{
			nativeReference = obj;
		}
	}
}
