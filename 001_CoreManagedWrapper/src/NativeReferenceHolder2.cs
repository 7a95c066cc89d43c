/*
 * Holds a raw brm pointer for subclasses. Nothing here allocates, copies or frees it.
 */
namespace CoreManagedWrapper
{
    unsafe class NativeReferenceHolder2
    {
        public Garrimex.Util.brm* nativeReference;
        public NativeReferenceHolder2(Garrimex.Util.brm* obj)
        {
            nativeReference = obj;
        }
    }
}
