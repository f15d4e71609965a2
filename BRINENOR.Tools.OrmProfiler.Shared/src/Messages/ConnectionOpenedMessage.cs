using System;
using System.Data.Common;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Class containing information about an opened database connection.
	/// </summary>
	[Serializable]
	public class ConnectionOpenedMessage : ProfilerMessage, ILowLevelElement
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="connection">The connection.</param>
		public ConnectionOpenedMessage(DbConnection connection)
			: base(MessageType.ConnectionOpened)
		{
			ArgumentVerifier.CantBeNull(connection, "connection");
			// A null or empty connection string is stored as string.Empty, so consumers never see
			// null here.
			this.ConnectionString = (string.IsNullOrEmpty(connection.ConnectionString) ? string.Empty : connection.ConnectionString);
			// Timestamps are taken in UTC so messages from different machines and time zones order
			// consistently.
			this.OpenedOn = DateTime.UtcNow;
		}

		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the connection string of the opened connection.
		/// </summary>
		public string ConnectionString { get; set; }

		/// <summary>
		/// Gets or sets the opened on.
		/// </summary>
		public DateTime OpenedOn { get; set; }
		#endregion

		#region ILowLevelElement Members

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.ConnectionOpen; }
		}

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			get { return "Open connection"; }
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
			// The element id is the usage period id, not the connection id, so each open of the
			// same connection instance is tracked as its own lifetime.
			get { return this.ConnectionUsagePeriodId; }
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
			// OpenedOn is set in the constructor, so the start time is when the message was
			// created, not when the driver finished opening.
			get { return this.OpenedOn; }
		}
		#endregion
	}
}
