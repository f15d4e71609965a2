using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message class signalling a DataReader.Read() loop has terminated
	/// </summary>
	[Serializable]
	public class DataReaderReadEndedMessage : ProfilerMessage, ICommandMessage
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="commandId">The command id.</param>
		/// <param name="rowsRead">The rows read.</param>
		/// <param name="readTimeInMS">The read time in ms.</param>
		public DataReaderReadEndedMessage(Guid commandId, int rowsRead, double readTimeInMS)
			: base(MessageType.DataReaderReadEnded)
		{
			this.ReadEndedOn = DateTime.UtcNow;
			this.CommandId = commandId;
			this.RowsRead = rowsRead;
			// ReadTimeInMS is stored as given; no check is made that it is non-negative or that
			// RowsRead is positive.
			this.ReadTimeInMS = readTimeInMS;
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the read ended on.
		/// </summary>
		public DateTime ReadEndedOn { get; set; }

		/// <summary>
		/// Gets or sets the command id.
		/// </summary>
		public Guid CommandId { get; set; }

		/// <summary>
		/// Gets or sets the rows read.
		/// </summary>
		public int RowsRead
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the read time in ms.
		/// </summary>
		public double ReadTimeInMS
		{
			get;
			set;
		}
		#endregion

		#region ICommandMessage Members

		/// <summary>
		/// Gets TransactionId of the command, Guid.Empty if transactionless.
		/// </summary>
		Guid ICommandMessage.TransactionId
		{
			// Always Guid.Empty: the read-ended message carries no transaction link, even when the
			// command ran inside one.
			get { return Guid.Empty; }
		}

		#endregion
	}
}
