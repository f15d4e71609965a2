using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Enum with all possible alert types.
	/// </summary>
	public enum AlertType
	{
		/// <summary>
		/// unknown, you don't want this though
		/// </summary>
		Unknown,

		/// <summary>
		/// Connection not disposed properly
		/// </summary>
		ConnectionNotDisposed,

		/// <summary>
		/// Connection is idle for a long time
		/// </summary>
		ConnectionIdleTooLong,

		/// <summary>
		/// Connection used by multiple threads
		/// </summary>
		MultiThreadedConnectionUsage,

		/// <summary>
		/// Too many commands on a single connection
		/// </summary>
		TooManyCommands,

		/// <summary>
		/// Select N+1 in a connection
		/// </summary>
		SelectNPlus1,

		/// <summary>
		/// Select N+1 across several connections
		/// </summary>
		SelectNPlus1AcrossConnections,

		/// <summary>
		/// Unbound resultset
		/// </summary>
		UnboundResultset,

		/// <summary>
		/// Command executed outside of a transaction
		/// </summary>
		CommandOutsideTransaction,

		/// <summary>
		/// Large resultset
		/// </summary>
		LargeResultset,

		/// <summary>
		/// Command is slow
		/// </summary>
		SlowSQLStatement,
		
		/// <summary>
		/// Time to read data from SQL is taking long
		/// </summary>
		SlowDataRead,

		/// <summary>
		/// Parameter sizes fluctuate high for a command
		/// </summary>
		ParameterSizeFluctuation,

		/// <summary>
		/// UPDATE statements executed in a loop
		/// </summary>
		UpdatesInLoop,

		/// <summary>
		/// DELETE statements executed in a loop
		/// </summary>
		DeletesInLoop,

		/// <summary>
		/// DML stmts not wrapped inside a transaction
		/// </summary>
		DMLWithoutTransaction,

		/// <summary>
		/// SELECT statement executed in a loop
		/// </summary>
		SelectsInLoop,

		/// <summary>
		/// Too big to be true SQL statement
		/// </summary>
		MassiveSQLStatement,

		/// <summary>
		/// Too many connections opened per second
		/// </summary>
		TooManyConnectionsPerSecond,

		/// <summary>
		/// Too many commands executed per second
		/// </summary>
		TooManyCommandsPerSecond,

		/// <summary>
		/// Transaction commits slowly / takes a lot of time
		/// </summary>
		SlowTransaction,

		/// <summary>
		/// Connection stayed open too long
		/// </summary>
		ConnectionStayedOpenTooLong
	}
}
