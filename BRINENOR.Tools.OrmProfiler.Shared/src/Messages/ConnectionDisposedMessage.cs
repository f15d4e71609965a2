using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Class containing information about a disposed database connection.
	/// </summary>
	[Serializable]
	public class ConnectionDisposedMessage : ProfilerMessage, ILowLevelElement
	{
		/// <summary>
		/// CTor
		/// </summary>
		public ConnectionDisposedMessage()
			: base(MessageType.ConnectionDisposed)
		{
			// DisposedOn is captured at construction, so create the message right at disposal to
			// keep the timestamp meaningful.
			this.DisposedOn = DateTime.UtcNow;
		}

		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the disposed timestamp.
		/// </summary>
		public DateTime DisposedOn { get; set; }
		#endregion
		#region ILowLevelElement Members

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.ConnectionDispose; }
		}

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			get { return "Dispose Connection"; }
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
			// Unlike the open message, the element id here is the plain connection id, so matching
			// a dispose to its open cannot rely on ElementId being equal.
			get { return this.ConnectionId; }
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
			// The dispose time serves as the start time, since disposal is treated as an instant
			// with no duration.
			get { return this.DisposedOn; }
		}
		#endregion
	}
}
