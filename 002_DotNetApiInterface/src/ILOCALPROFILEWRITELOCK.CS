using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ILocalProfileWriteLock : ILocalProfileReadLock, IDisposable
    {
        /// <summary>
        /// Causes a push hint to be added.
        /// Push hints cause the <see cref="IController">Controller</see> to schedule an upload operation
        /// and process it as soon as possible.
        /// </summary>
        /// <param name="hint">The path relative to the tresor's root path that was modified or created.</param>
        /// <returns><c>true</c> if the push hint was successfully added, otherwise <c>false</c>.</returns>
        bool AddPushHint(string hint);

        /// <summary>
        /// Calls <see cref="AddPushHint">AddPushHint</see> for each string in the given array.
        /// </summary>
        /// <param name="hints">The array containing the push hints</param>
        void AddPushHints(string[] hints);

        /// <summary>
        /// Sets custom user data that is stored with the masterkey on the local machine.
        /// </summary>
        /// <param name="name">The name by which the data is accessed in future, after it was stored here</param>
        /// <param name="value">The data itself</param>
        /// <returns><c>true</c> if the setting was successful, otherwise <c>false</c></returns>
        bool SetAdditionalData(string name, byte[] value);

        /// <summary>
        /// Deletes previously stored user data that is stored with the masterkey on the local machine.
        /// </summary>
        /// <param name="name">The identifier of the data to be deleted</param>
        /// <returns><c>true</c> if the deletion was successful, otherwise <c>false</c></returns>
        bool DeleteAdditionalData(string name);
    }
}
