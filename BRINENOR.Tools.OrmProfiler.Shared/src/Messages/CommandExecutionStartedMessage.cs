using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Message which is used to inform the receiver a command execution has started
	/// </summary>
	[Serializable]
	public class CommandExecutionStartedMessage : ProfilerMessage, ICommandMessage, ILowLevelElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CommandExecutionStartedMessage"/> class.
		/// </summary>
		public CommandExecutionStartedMessage(System.Data.Common.DbCommand command, CommandExecutionType executionType)
			: base(MessageType.CommandExecutionStarted)
		{
			this.ExecutionType = executionType;
			// This is UTC, taken at construction, and it is also exposed as the element's
			// StartTimeUtc.
			this.ExecutionStartedOn = DateTime.UtcNow;
			this.CommandText = command.CommandText;
			this.TypeOfCommand = command.CommandType;
			// TransactionId and CommandId start empty and are only filled if assigned after
			// construction.
			this.TransactionId = Guid.Empty;
			this.CommandId = Guid.Empty;
			this.Parameters = new List<ParameterInfo>();
			// Parameters are captured before execution, so output parameters do not yet hold their
			// results. Each index is the position in the command's collection.
			for(int i = 0; i < command.Parameters.Count; i++)
			{
				this.Parameters.Add(new ParameterInfo(command.Parameters[i], i));
			}
		}
		
		
		#region ILowLevelElement Members
		/// <summary>
		/// The element type which the current instance represents.
		/// </summary>
		LowLevelElementType ILowLevelElement.ElementType
		{
			get { return LowLevelElementType.CommandExecution; }
		}


		/// <summary>
		/// The action description 
		/// </summary>
		string ILowLevelElement.ActionDescription
		{
			// Computed on every access from CommandText; the result is not cached.
			get { return SharedUtils.OptimizeSQLForGridDisplay(this.CommandText, true);}
		}


		/// <summary>
		/// The id of the thread on which the element action occurred
		/// </summary>
		int ILowLevelElement.ThreadId
		{
			// ThreadId, ConnectionId and SequenceId are inherited from ProfilerMessage and are not
			// set in this class.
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
			// The element id is CommandId, so it is Guid.Empty unless assigned after construction.
			get { return this.CommandId; }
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
			// The start time is the UTC stamp taken when this message was built.
			get { return this.ExecutionStartedOn; }
		}
		#endregion

		#region Class Property Definitions
		/// <summary>
		/// Gets or sets the parameters. All parameters used in the command with their values.
		/// </summary>
		/// <value>The parameters.</value>
		public List<ParameterInfo> Parameters { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the transaction the command is executed within.
		/// </summary>
		/// <value>The ID of the transaction the command is executed within.</value>
		public Guid TransactionId { get; set; }
		
		
		/// <summary>
		/// Gets or sets the type of the execution.
		/// </summary>
		/// <value>The type of the execution.</value>
		public CommandExecutionType ExecutionType { get; set; }
		
		
		/// <summary>
		/// Gets or sets the time the command execution started.
		/// </summary>
		/// <value>The time the command execution started.</value>
		public DateTime ExecutionStartedOn { get; set; }

		
		/// <summary>
		/// Gets or sets the command text of the DbCommand instance.
		/// </summary>
		/// <value>The command text.</value>
		public string CommandText { get; set; }

		
		/// <summary>
		/// Gets or sets the type of the command, coming from a DbCommand instance.
		/// </summary>
		/// <value>The type of the command.</value>
		public CommandType TypeOfCommand { get; set; }
		
		
		/// <summary>
		/// Gets the CommandID of the Command instance in the DbCommand instance.
		/// </summary>
		public Guid CommandId { get; set; }
		#endregion
	}
}
