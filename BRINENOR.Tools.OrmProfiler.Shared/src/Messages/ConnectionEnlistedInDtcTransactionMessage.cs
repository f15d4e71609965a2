using System;


namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message which is sent when a connection is enlisted in a DTC based transaction.
	/// </summary>
	[Serializable]
	public class ConnectionEnlistedInDtcTransactionMessage : ProfilerMessage, ILowLevelElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionEnlistedInDtcTransactionMessage"/> class.
		/// </summary>
		public ConnectionEnlistedInDtcTransactionMessage(string dtcTransactionId, Guid distributedId)
			: base(MessageType.ConnectionEnlistedInDtcTransaction)
		{
			// The DTC transaction id is stored as the string given, with no check for null or
			// empty.
			DtcTransactionId = dtcTransactionId;
			// DistributedId links the connection to the TransactionScope it enlisted in.
			DistributedId = distributedId;
		}

		#region ILowLevelElement Members
		/// <summary>
		/// The element type which the current instance represents
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.ConnectionEnlistedInDtc; }
		}


		/// <summary>
		/// The action description 
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			// Fixed text, because the ids above carry the details.
			get { return "Enlist connection in DTC transaction"; }
		}


		/// <summary>
		/// The id of the thread on which the element action occurred
		/// </summary>
		int ILowLevelElement.ThreadId
		{
			get { return this.ThreadId; }
		}


		/// <summary>
		/// The related connection id if the action is related to a connection, otherwise Guid.Empty
		/// </summary>
		Guid ILowLevelElement.RelatedConnectionId
		{
			get { return this.ConnectionId; }
		}


		/// <summary>
		/// The element id
		/// </summary>
		Guid ILowLevelElement.ElementId
		{
			// An enlistment has no id of its own, so ElementId and RelatedConnectionId both return
			// ConnectionId.
			get { return this.ConnectionId; }
		}

		/// <summary>
		/// The sequence id this element occurred in, as an integer, as it arrived in the profiler. Two elements with the same id
		/// will have occurred at the same time
		/// </summary>
		long ILowLevelElement.SequenceId
		{
			get { return this.SequenceId; }
		}


		/// <summary>
		/// The time the element occurred (start time) in local time (UTC)
		/// </summary>
		DateTime ILowLevelElement.StartTimeUtc
		{
			// No timestamp is taken in this class, so the start time is the inherited
			// MessageDateTime.
			get { return this.MessageDateTime; }
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the dtc transaction id.
		/// </summary>
		/// <value>The dtc transaction id.</value>
		public string DtcTransactionId { get; set; }

		/// <summary>
		/// Gets or sets the distributed id of the transactionscope instance the connection is enlisted in
		/// </summary>
		/// <value>The distributed id.</value>
		public Guid DistributedId { get; set; }
		#endregion
	}
}
