using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Basic interface for messages related to commands
	/// </summary>
	public interface ICommandMessage : IProfilerMessage
	{
		/// <summary>
		/// Gets the id of the command this message contains information about
		/// </summary>
		Guid CommandId { get; }

		/// <summary>
		/// Gets the transaction id associated with the command, if any. Will be Guid.Empty if there wasn't a transaction.
		/// </summary>
		Guid TransactionId { get; }
	}
}
