/*
 * Abstract snapshot of whether an admin session exists, and until when.
 */
using System;

namespace DotNetApiInterface
{
	public abstract class ASessionSentinelData
	{
		public bool HasAdminSession { get; protected set; }

		public DateTime HasAdminSessionUntil { get; protected set; }
	}
}
