using System;


namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message which is sent when a connection is closed
	/// </summary>
	[Serializable]
	public class ConnectionClosedMessage : ProfilerMessage, ILowLevelElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionClosedMessage"/> class.
		/// </summary>
		public ConnectionClosedMessage(double totalTimeConnectionStayedOpenInMS)
			: base(MessageType.ConnectionClosed)
		{
			// This is UTC, taken at construction. It doubles as the element's start time below.
			this.ClosedOn = DateTime.UtcNow;
			// The duration is supplied by the caller; nothing is measured here.
			this.TotalTimeConnectionStayedOpenInMS = totalTimeConnectionStayedOpenInMS;
		}


		#region ILowLevelElement Members
		/// <summary>
		/// The element type which the current instance represents
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.ConnectionClose; }
		}


		/// <summary>
		/// The action description 
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			// Fixed text, because a close has no command or other detail to show.
			get { return "Close connection"; }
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
			// The element id is the inherited ConnectionUsagePeriodId, not ConnectionId, so each
			// open-to-close period of one connection is a separate element.
			get { return this.ConnectionUsagePeriodId; }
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
			get { return this.ClosedOn; }
		}
		#endregion

		#region Class Property Definitions
		/// <summary>
		/// Gets or sets the time the connection was closed.
		/// </summary>
		/// <value>The time the connection was closed.</value>
		public DateTime ClosedOn { get; set; }
		
		/// <summary>
		/// Gets or sets the total time the connection stayed open in MS.
		/// </summary>
		/// <value>The total time the connection stayed open in MS.</value>
		public double TotalTimeConnectionStayedOpenInMS { get; set; }
		#endregion
	}
}
