namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Indicates what action was undertaken to end the transaction.
	/// </summary>
	public enum TransactionEndAction
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown,
		/// <summary>
		/// Transaction was commited.
		/// </summary>
		Commit,
		/// <summary>
		/// Transaction was rolled back.
		/// </summary>
		Rollback
	}
}
