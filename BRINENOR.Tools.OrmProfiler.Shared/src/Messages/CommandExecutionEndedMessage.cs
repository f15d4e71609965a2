using System;
using System.Collections.Generic;
using System.Data.Common;

namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message used to inform the receiver that a command execution has ended.
	/// </summary>
	[Serializable]
	public class CommandExecutionEndedMessage : ProfilerMessage, ICommandMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CommandExecutionEndedMessage"/> class.
		/// </summary>
		public CommandExecutionEndedMessage(System.Data.Common.DbCommand command, int rowsAffected, double executionTimeInMS)
			: base(MessageType.CommandExecutionEnded)
		{
			// This is a UTC stamp taken when the message is built, not one supplied by the caller.
			this.ExecutionEndedOn = DateTime.UtcNow;
			// CommandId stays Guid.Empty unless it is assigned after construction.
			this.CommandId = Guid.Empty;
			this.RowsAffected = rowsAffected;
			this.Parameters = new List<ParameterInfo>();
			this.ExecutionTimeInMS = executionTimeInMS;
			// Parameter values are read after execution, so output and return-value parameters
			// carry their final values. The index is the position in the command's collection.
			for(int i = 0; i < command.Parameters.Count; i++)
			{
				this.Parameters.Add(new ParameterInfo(command.Parameters[i], i));
			}
		}
		
		
		#region ICommandMessage Members
		/// <summary>
		/// Gets the Id of the Transaction the command was/is executed within.
		/// </summary>
		Guid ICommandMessage.TransactionId
		{
			// Through the interface this message always reports no transaction.
			get { return Guid.Empty; }
		}
		#endregion
		
		#region Class Property Definitions
		/// <summary>
		/// Gets or sets the parameters. All parameters used in the command with their values.
		/// </summary>
		/// <value>The parameters.</value>
		public List<ParameterInfo> Parameters { get; set; }
		
		
		/// <summary>
		/// Gets or sets the time the command execution ended.
		/// </summary>
		/// <value>The time the command execution ended.</value>
		public DateTime ExecutionEndedOn { get; set; }

		
		/// <summary>
		/// Gets the CommandID of the Command instance in the DbCommand instance.
		/// </summary>
		public Guid CommandId { get; set; }
		
		
		/// <summary>
		/// Gets or sets the rows affected.
		/// </summary>
		/// <value>The rows affected.</value>
		public int RowsAffected { get; set; }
		
		
		/// <summary>
		/// Gets or sets the execution time in MS.
		/// </summary>
		/// <value>The execution time in MS.</value>
		public double ExecutionTimeInMS { get; set; }
		#endregion
	}
}
