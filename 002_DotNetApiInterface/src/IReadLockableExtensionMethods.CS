using System;

namespace DotNetApiInterface
{
    public static class IReadLockableExtensionMethods
    {
        public static TValue ReadLockAction<T, TValue>(this IReadLockable<T> readLockableObject, Func<T, TValue> valueGetter)
            where T : IDisposable
        {
            using (T lockable = readLockableObject.GetReadLock())
            {
                return valueGetter(lockable);
            }
        }

        public static void ReadLockAction<T>(this IReadLockable<T> readLockableObject, Action<T> valueGetter) where T : IDisposable
        {
            using (T lockable = readLockableObject.GetReadLock())
            {
                valueGetter(lockable);
            }
        }
    }
}
