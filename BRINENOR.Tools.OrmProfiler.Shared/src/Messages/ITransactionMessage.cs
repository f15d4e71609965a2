using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Basic interface for messages related to transactions
	/// </summary>
	public interface ITransactionMessage : IProfilerMessage
	{
		/// <summary>
		/// Gets the id of the transaction this message contains information about
		/// </summary>
		Guid TransactionId { get; }
	}
}
