using System;

namespace DotNetApiInterface
{
	/// <summary>
	/// Aggregation tuning. The Min values set lower thresholds and the Max values set upper caps.
	/// Nothing here checks that a minimum stays below its maximum, and every field has a public
	/// setter.
	/// </summary>
	public abstract class ALogSystemConfig
	{
		/// <summary>
		/// [Getter and Setter]
		/// Whether the logger is enabled.
		/// </summary>
		public bool LoggerEnabled { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// How many log entries waiting for aggregation may exist in the queue.
		/// </summary>
		public uint MaxLogEntriesInQueue { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// How much disk space is allowed to be used by logs at most.
		/// </summary>
		public uint MaxLogSizeOnFilesystem { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// How many log entries shall at least wait until being aggregated.
		/// </summary>
		public uint MinLogEntriesToAggregate { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// How much disk space shall at least be used before the logs are aggregated.
		/// </summary>
		public uint MinLogSizeToAggregate { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// How long the logger shall wait before aggregating in maximum.
		/// </summary>
		public TimeSpan WaitBeforeAggregate { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// The thread priority of the logger.
		/// </summary>
		public uint ThreadPriority { get; set; }
	}

	/// <summary>
	/// Has two separate severity thresholds: one decides which entries are logged, the other which
	/// entries are aggregated.
	/// </summary>
	public abstract class ALogSystemSettings
	{
		/// <summary>
		/// [Getter and Setter]
		/// The lowest severity a log entry needs to have before it is aggregated.
		/// </summary>
		public Enums.LogSeverity MinSeverityToAggregate { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// Like MinSeverityToAggregate, but affecting which log entries are logged.
		/// </summary>
		public Enums.LogSeverity MinSeverityToLog { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// Whether the sending of logs is enabled at all.
		/// </summary>
		public bool LogSendingEnabled { get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// Whether the deleting of logs is enabled.
		/// </summary>
		public bool LogDeletingEnabled { get; set; }
	}
}
