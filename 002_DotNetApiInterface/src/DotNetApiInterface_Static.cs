/*
 * Extension helpers that wrap profile access in a lock. Each method takes the read or write lock
 * from the transactions object, calls into the locked object, and disposes the lock through using,
 * so the lock is released even if the call throws.
 */
using System;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	public static class IGlobalProfileExtensions
	{
		public static void ReadLockAction(this IGlobalProfileTransactions globalProfile, Action<IConstGlobalProfile> valueGetter)
		{
			using (var constObjectLock = globalProfile.GetReadLock())
			{
				valueGetter(constObjectLock.GetObject());
			}
		}

		/// <summary>
		/// The result is computed inside the using block, so the lock is disposed before the caller
		/// receives the value.
		/// </summary>
		public static TValue ReadLockAction<TValue>(this IGlobalProfileTransactions globalProfile, Func<IConstGlobalProfile, TValue> valueGetter)
		{
			using (var constObjectLock = globalProfile.GetReadLock())
			{
				return valueGetter(constObjectLock.GetObject());
			}
		}
	}

	public static class IDeviceProfileExtensions
	{
		public static byte[] ReadAdditionalData(this IDeviceProfileTransactions deviceProfile, string name)
		{
			using (var constObjectLock = deviceProfile.GetReadLock())
			{
				return constObjectLock.GetObject().GetAdditionalData(name);
			}
		}

		/// <summary>
		/// Takes the write lock instead of the read lock because it changes the stored entry;
		/// DeleteAdditionalData does the same.
		/// </summary>
		public static void WriteAdditionalData(this IDeviceProfileTransactions deviceProfile, string name, byte[] value)
		{
			using (var objectLock = deviceProfile.GetWriteLock())
			{
				objectLock.GetObject().SetAdditionalData(name, value);
			}
		}

		public static void DeleteAdditionalData(this IDeviceProfileTransactions deviceProfile, string name)
		{
			using (var objectLock = deviceProfile.GetWriteLock())
			{
				objectLock.GetObject().DeleteAdditionalData(name);
			}
		}
	}
}
