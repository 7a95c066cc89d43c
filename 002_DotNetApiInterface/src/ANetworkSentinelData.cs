/*
 * Abstract network snapshot: last error, a connected flag per server role, and server clock
 * offset.
 */
using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	public abstract class ANetworkSentinelData
	{
		public NetworkError NetworkError { get; protected set; }

		public Dictionary<ServerRole, bool> ConnectionStatus { get; protected set; }

		public TimeSpan ServerTimeOffset { get; protected set; }
	}
}
