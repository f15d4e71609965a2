namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Indicates what type the message class is with which this enum is used.
	/// </summary>
	public enum MessageType
	{ 
		/// <summary>
		/// Problem with the message or sender, no definitive type. 
		/// </summary>
		Unknown, 
		/// <summary>
		/// The message contains information about the end of a command execution.
		/// </summary>
		CommandExecutionEnded, 
		/// <summary>
		/// The message contains information about the start of a command execution.
		/// </summary>
		CommandExecutionStarted, 
		/// <summary>
		/// The message contains information about a connection which was closed.
		/// </summary>
		ConnectionClosed, 
		/// <summary>
		/// The message contains information about a connection which was opened.
		/// </summary>
		ConnectionOpened,
		/// <summary>
		/// The message contains information about a connection which was disposed.
		/// </summary>
		ConnectionDisposed,
		/// <summary>
		/// The message contains information about the end of a Read() calls on a datareader
		/// </summary>
		DataReaderReadEnded,
		/// <summary>
		/// The message contains information about the start of a Read() calls on a datareader
		/// </summary>
		DataReaderReadStarted,
		/// <summary>
		/// The message contains information about an Exception which has been caught and should be tracked.
		/// </summary>
		ExceptionCaught,
		/// <summary>
		/// The message contains information about the end of a transaction.
		/// </summary>
		TransactionEnded,
		/// <summary>
		/// The message contains information about the start of a transaction.
		/// </summary>
		TransactionStarted,
		/// <summary>
		/// The message contains information about a connection which was enlisted in a DTC transaction.
		/// </summary>
		ConnectionEnlistedInDtcTransaction
	}
}
