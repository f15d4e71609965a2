using System;
using System.Data;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message class signalling the start of a transaction.
	/// </summary>
	[Serializable]
	public class TransactionStartedMessage : ProfilerMessage, ITransactionMessage, ILowLevelElement
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="levelOfIsolation">The level of isolation.</param>
		public TransactionStartedMessage(System.Data.IsolationLevel levelOfIsolation)
			: base(MessageType.TransactionStarted)
		{
			this.StartedOn = DateTime.UtcNow;
			this.LevelOfIsolation = levelOfIsolation;
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the transaction id.
		/// </summary>
		public Guid TransactionId { get; set; }

		/// <summary>
		/// Gets or sets the started on.
		/// </summary>
		public DateTime StartedOn { get; set; }

		/// <summary>
		/// Gets or sets the level of isolation.
		/// </summary>
		public System.Data.IsolationLevel LevelOfIsolation { get; set; }
		#endregion
		#region ILowLevelElement Members

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.BeginTransaction; }
		}

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			// The isolation level is formatted by its enum name, e.g. "Begin transaction
			// (ReadCommitted)".
			get { return string.Format("Begin transaction ({0})", this.LevelOfIsolation); }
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
			// Must equal the matching TransactionEndedMessage's TransactionId to pair begin and
			// end.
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
			get { return this.StartedOn; }
		}
		#endregion
	}
}
