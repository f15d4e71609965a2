using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message class signalling the start of a DataReader.Read() loop.
	/// </summary>
	[Serializable]
	public class DataReaderReadStartedMessage : ProfilerMessage, ICommandMessage, ILowLevelElement
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="commandId">The command id.</param>
		public DataReaderReadStartedMessage(Guid commandId)
			: base(MessageType.DataReaderReadStarted)
		{
			this.ReadStartedOn = DateTime.UtcNow;
			this.CommandId = commandId;
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the read started on.
		/// </summary>
		public DateTime ReadStartedOn { get; set; }

		/// <summary>
		/// Gets or sets the command id.
		/// </summary>
		public Guid CommandId { get; set; }
		#endregion
		#region ILowLevelElement Members

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.DataRead; }
		}

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			get { return "Reading row(s) from datareader"; }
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
			// The command id acts as the element id, so the read loop is grouped with the command
			// that produced the reader.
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
			// ReadStartedOn is set at construction, so it marks when the message was built, not
			// the first Read() call.
			get { return this.ReadStartedOn; }
		}
		#endregion

		#region ICommandMessage Members

		/// <summary>
		/// Gets TransactionId of the command, Guid.Empty if transactionless.
		/// </summary>
		Guid ICommandMessage.TransactionId
		{
			// Always Guid.Empty, regardless of any transaction the command ran in.
			get { return Guid.Empty; }
		}

		#endregion
	}
}
