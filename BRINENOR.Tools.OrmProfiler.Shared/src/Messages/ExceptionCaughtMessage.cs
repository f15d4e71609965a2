using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message containing information about an exception which was caught and should be tracked.
	/// </summary>
	[Serializable]
	public class ExceptionCaughtMessage : ProfilerMessage, ILowLevelElement
	{
		#region Class Member Declarations

		/// <summary>
		/// Method to construct this message when no command is executing
		/// </summary>
		/// <param name="ex">The Exception.</param>
		public ExceptionCaughtMessage(Exception ex)
			: this(Guid.Empty, ex)
		{
		}

		/// <summary>
		/// Method to construct this message when a command is executing
		/// </summary>
		/// <param name="commandId">The command id.</param>
		/// <param name="ex">The Exception.</param>
		public ExceptionCaughtMessage(Guid commandId, Exception ex)
			: base(MessageType.ExceptionCaught)
		{
			// A null exception fails here, before ExceptionInfo is built, so ExceptionDetails is
			// never null after construction.
			ArgumentVerifier.CantBeNull(ex, "ex");
			this.CommandId = commandId;
			// ExceptionInfo walks the whole InnerException chain, so deeply nested exceptions
			// produce an equally deep structure.
			this.ExceptionDetails = new ExceptionInfo(ex);
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets exception information
		/// </summary>
		public ExceptionInfo ExceptionDetails
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the command id.
		/// </summary>
		public Guid CommandId { get; set; }

		/// <summary>
		/// Gets or sets the transaction id.
		/// </summary>
		public Guid TransactionId { get; set; }
		#endregion

		#region ILowLevelElement Members

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.ExceptionCaught; }
		}

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			// Message is never null because ExceptionInfo replaces a null message with
			// string.Empty.
			get { return string.Format("Exception caught of type '{0}': {1}", this.ExceptionDetails.ExceptionType, this.ExceptionDetails.Message); }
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
			// With the single-argument constructor the command id is Guid.Empty, so exceptions
			// outside a command all share that element id.
			get { return this.CommandId; }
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
			// No dedicated timestamp exists, so the base message creation time serves as the start
			// time.
			get { return this.MessageDateTime; }
		}
		#endregion
	}
}
