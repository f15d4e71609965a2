namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Which elements are there.
	/// </summary>
	public enum LowLevelElementType
	{
		/// <summary>
		/// Connection has been opened
		/// </summary>
		ConnectionOpen,
		/// <summary>
		/// Connection has been closed
		/// </summary>
		ConnectionClose,
		/// <summary>
		/// Connection has been disposed
		/// </summary>
		ConnectionDispose,
		/// <summary>
		/// Connection has been enlisted in DTC transaction
		/// </summary>
		ConnectionEnlistedInDtc,
		/// <summary>
		/// Command execution has taken place (including Commit of DTC transaction)
		/// </summary>
		CommandExecution,
		/// <summary>
		/// DataReader.Read() ran
		/// </summary>
		DataRead,
		/// <summary>
		/// A new transaction has begun
		/// </summary>
		BeginTransaction,
		/// <summary>
		/// Transaction has been commited
		/// </summary>
		CommitTransaction,
		/// <summary>
		/// Transaction has been rolled back
		/// </summary>
		RollbackTransaction,
		/// <summary>
		/// An exception has been caught
		/// </summary>
		ExceptionCaught
	}
}
