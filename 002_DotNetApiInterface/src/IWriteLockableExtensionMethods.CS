using System;

namespace DotNetApiInterface
{
    public static class IWriteLockableExtensionMethods
    {
        public static TValue WriteLockAction<T, TValue>(this IWriteLockable<T> writeLockableObject, Func<T,TValue> valueGetter)
            where T : IDisposable
        {
            using (T lockable = writeLockableObject.GetWriteLock())
            {
                return valueGetter(lockable);
            }
        }

        public static void WriteLockAction<T>(this IWriteLockable<T> writeLockableObject, Action<T> valueGetter) where T : IDisposable
        {
            using (T lockable = writeLockableObject.GetWriteLock())
            {
                valueGetter(lockable);
            }
        }
    }
}
