using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message class signalling the end of a transaction. Total time transaction stayed open is measured from  
	/// first command execution to end of transaction. 
	/// </summary>
	[Serializable]
	public class TransactionEndedMessage : ProfilerMessage, ITransactionMessage, ILowLevelElement
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="endAction">The end action.</param>
		/// <param name="totalTimeTransactionStayedOpenInMS">The total time transaction stayed open in ms.</param>
		public TransactionEndedMessage(TransactionEndAction endAction, double totalTimeTransactionStayedOpenInMS)
			: base(MessageType.TransactionEnded)
		{
			this.EndedOn = DateTime.UtcNow;
			this.EndAction = endAction;
			// The duration is supplied by the caller and is measured from first command execution,
			// not from transaction begin.
			this.TotalTimeTransactionStayedOpenInMS = totalTimeTransactionStayedOpenInMS;
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the transaction id
		/// </summary>
		public Guid TransactionId { get; set; }

		/// <summary>
		/// Gets or sets the ended on.
		/// </summary>
		public DateTime EndedOn { get; set; }

		/// <summary>
		/// Gets or sets the end action.
		/// </summary>
		public TransactionEndAction EndAction { get; set; }

		/// <summary>
		/// Gets or sets the total time transaction stayed open in ms.
		/// </summary>
		public double TotalTimeTransactionStayedOpenInMS { get; set; }
		#endregion
		#region ILowLevelElement Members

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get
			{
				// Any end action other than Commit, including Unknown, is shown as a rollback.
				return ((this.EndAction == TransactionEndAction.Commit) ? LowLevelElementType.CommitTransaction : LowLevelElementType.RollbackTransaction);
			}
		}

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			// Same rule as ElementType: Unknown is described as a rollback.
			get { return ((this.EndAction == TransactionEndAction.Commit) ? "Commit transaction" : "Rollback transaction"); }
		}

		/// <summary>
		/// Gets the ThreadID of the thread this element has been occurred on.
		/// </summary>
		int ILowLevelElement.ThreadId
		{
			get { return this.ThreadId; }
		}

		/// <summary>
		/// Gets the connection id this element was using
		/// </summary>
		Guid ILowLevelElement.RelatedConnectionId
		{
			get { return this.ConnectionId; }
		}

		/// <summary>
		/// Gets the elementID, used for tracking the connection lifetime
		/// </summary>
		Guid ILowLevelElement.ElementId
		{
			// TransactionId is not set by the constructor; until the sender assigns it, it is
			// Guid.Empty.
			get { return this.TransactionId; }
		}

		/// <summary>
		/// Gets the sequence id of this element.
		/// </summary>
		long ILowLevelElement.SequenceId
		{
			get { return this.SequenceId; }
		}
		/// <summary>
		///  Gets the time the action started
		/// </summary>
		DateTime ILowLevelElement.StartTimeUtc
		{
			// The end time serves as the start time because the commit or rollback is treated as a
			// single moment.
			get { return this.EndedOn; }
		}
		#endregion
	}
}
