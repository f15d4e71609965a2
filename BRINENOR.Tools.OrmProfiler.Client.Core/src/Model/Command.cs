using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
	/// <summary>
	/// Command element. Represents a command object of a model application
	/// </summary>
	[Serializable]
	public class Command: ModelBase
	{
		#region Private members
		/// <summary>
		/// Keyed by parameter ordinal; the Parameters property returns them sorted by that ordinal.
		/// </summary>
		private Dictionary<int, Parameter> _parameters;
		private DateTime? _executionStartTimeUTC;
		private DateTime? _executionEndTimeUTC;
		private DateTime? _dataReaderReadStartTimeUTC;
		private DateTime? _dataReaderReadEndTimeUTC;
		private string _commandText;
		private CommandType _typeOfCommand;
		private int _rowsAffected;
		private int _rowsRead;
		private double _executionDurationInMS;
		private double _dataReaderReadDurationInMS;
		private CommandExecutionType _executionType;
		private CallStack _execCallStack;
		private CallStack _dataReadStartCallStack;
		private CallStack _dataReadEndCallStack;
		private DataTable _queryPlanStatistics;
		#endregion

		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Command"/> class.
		/// </summary>
		/// <param name="commandId">The command id.</param>
		/// <param name="instanceId">The instance id.</param>
		public Command(Guid commandId, Guid instanceId)
			: base(instanceId, ModelElementType.Command)
		{
			this.CommandId = commandId;
			_parameters = new Dictionary<int, Parameter>();
			_commandText = string.Empty;
			_executionType = CommandExecutionType.Unknown;
			// -1 marks values not yet reported by an ended or read-ended message, so zero stays a
			// real count or duration.
			_rowsRead = -1;
			_rowsAffected = -1;
			_executionDurationInMS = -1;
			_dataReaderReadDurationInMS = -1;
			this.ContainingTransactionId = Guid.Empty;
			this.ContainingUsagePeriodId = Guid.Empty;
		}
		#endregion

		/// <summary>
		/// Gets the exec call trace.
		/// </summary>
		/// <returns></returns>
		public CallStack GetExecCallTrace()
		{
			// A missing call stack yields an empty one, so searches never have to check for null.
			return _execCallStack ?? new CallStack();
		}
		
		/// <summary>
		/// Gets the data read start call trace.
		/// </summary>
		/// <returns></returns>
		public CallStack GetDataReadStartCallTrace()
		{
			return _dataReadStartCallStack ?? new CallStack();
		}

		/// <summary>
		/// Gets the data read end call trace.
		/// </summary>
		/// <returns></returns>
		public CallStack GetDataReadEndCallTrace()
		{
			return _dataReadEndCallStack ?? new CallStack();
		}

		/// <summary>
		/// Gets the element id for the given model element. Used for equality comparisons
		/// </summary>
		/// <returns></returns>
		internal override Guid GetElementId()
		{
			return this.CommandId;
		}

		/// <summary>
		/// Checks if the passed in string value is present in one or more call callstacks of this command
		/// </summary>
		/// <param name="searchTerm">The search term.</param>
		/// <returns></returns>
		internal bool CheckStringInStackTrace(string searchTerm)
		{
			// Matches if any of the three call stacks has a frame whose declaring type or file
			// contains the term, or whose method name equals it.
			return SearchAllStackTraces((st, s) => CheckStringInStackTraceDeclaringType(st, s) ||
												   CheckStringInStackTraceFileName(st, s) ||
												   CheckStringInStackTraceMethodName(st, s),
										searchTerm);
		}

		/// <summary>
		/// Checks of the passed in fileName matches a filename in one or more callstacks of this command.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		internal bool SearchStackTracesForFileName(string fileName)
		{
			return SearchAllStackTraces((st, s) => CheckStringInStackTraceFileName(st, s), fileName);
		}

		/// <summary>
		/// Checks if the passed in declaringType is called in one or more callstacks of this command. 
		/// </summary>
		/// <param name="declaringType">Type of the declaring.</param>
		/// <returns></returns>
		internal bool SearchStackTracesForDeclaringType(string declaringType)
		{
			return SearchAllStackTraces((st, s) => CheckStringInStackTraceDeclaringType(st, s), declaringType);
		}
		
		/// <summary>
		/// Checks of the passed in methodname is present in one ore more callstacks of this command.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		/// <returns></returns>
		internal bool SearchStackTracesForMethodName(string methodName)
		{
			return SearchAllStackTraces(CheckStringInStackTraceMethodName, methodName);
		}
		
		/// <summary>
		/// Processes the message.
		/// </summary>
		/// <param name="message">The message.</param>
		internal void ProcessMessage(ProfilerMessage message)
		{
			switch(message.TypeOfMessage)
			{
				case MessageType.CommandExecutionEnded:
					HandleCommandExecutionEndedMessage(message as CommandExecutionEndedMessage);
					break;
				case MessageType.CommandExecutionStarted:
					HandleCommandExecutionStartedMessage(message as CommandExecutionStartedMessage);
					break;
				case MessageType.DataReaderReadEnded:
					HandleDataReaderReadEndedMessage(message as DataReaderReadEndedMessage);
					break;
				case MessageType.DataReaderReadStarted:
					HandleDataReaderReadStartedMessage(message as DataReaderReadStartedMessage);
					break;
				case MessageType.ExceptionCaught:
					HandleException(message as ExceptionCaughtMessage);
					break;
			}
		}
		
		/// <summary>
		/// Determines whether the command was executed during the execution of the supplied transaction
		/// </summary>
		/// <param name="transaction">The transaction to check against.</param>
		/// <returns></returns>
		internal bool ExecutedDuringTransaction(Transaction transaction)
		{
			if(transaction == null)
			{
				return false;
			}
			// Both bounds are exclusive: a command with the same sequence id as the transaction
			// start or end is not counted as inside it.
			return (this.SequenceId > transaction.SequenceId) && (this.SequenceId < transaction.EndSequenceId);
		}
		#region Private members

		/// <summary>
		/// Searches all stack traces with the passed in function.
		/// </summary>
		/// <param name="searchFunction">The search function.</param>
		/// <param name="searchTerm">The search term.</param>
		/// <returns></returns>
		private bool SearchAllStackTraces(Func<CallStack, string, bool> searchFunction, string searchTerm)
		{
			if(searchFunction(this.GetExecCallTrace(), searchTerm))
			{
				return true;
			}
			if(searchFunction(this.GetDataReadStartCallTrace(), searchTerm))
			{
				return true;
			}
			if(searchFunction(this.GetDataReadEndCallTrace(), searchTerm))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Handles the exception message
		/// </summary>
		/// <param name="message">The message.</param>
		private void HandleException(ExceptionCaughtMessage message)
		{
			if(message == null)
			{
				return;
			}
			AddRawMessage(message);
		}

		/// <summary>
		/// Handles the DataReader read started message.
		/// </summary>
		/// <param name="message">The message.</param>
		private void HandleDataReaderReadStartedMessage(DataReaderReadStartedMessage message)
		{
			if(message == null)
			{
				return;
			}
			this.DataReaderReadStartTimeUTC = message.ReadStartedOn;
			_dataReadStartCallStack = message.CallTrace;
			AddRawMessage(message);
			if(PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseCommandChanged(this);
			}
		}

		/// <summary>
		/// Handles the DataReader Read ended message.
		/// </summary>
		/// <param name="message">The message.</param>
		private void HandleDataReaderReadEndedMessage(DataReaderReadEndedMessage message)
		{
			if(message == null)
			{
				return;
			}
			this.DataReaderReadEndTimeUTC = message.ReadEndedOn;
			this.RowsRead = message.RowsRead;
			this.DataReaderReadDurationInMS = message.ReadTimeInMS;
			_dataReadEndCallStack = message.CallTrace;
			AddRawMessage(message);
			if(PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseCommandChanged(this);
			}
		}

		/// <summary>
		/// Handles the command execution started message. 
		/// </summary>
		/// <param name="message">The message.</param>
		private void HandleCommandExecutionStartedMessage(CommandExecutionStartedMessage message)
		{
			if(message == null)
			{
				return;
			}

			foreach(var parameterInfo in message.Parameters)
			{
				// Add throws on a duplicate ordinal, so a second started message for the same
				// command with the same parameters fails here.
				_parameters.Add(parameterInfo.Ordinal, new Parameter(parameterInfo));
			}

			this.ExecutionStartTimeUTC = message.ExecutionStartedOn;
			this.CommandText = message.CommandText;
			this.TypeOfCommand = message.TypeOfCommand;
			this.ExecutionType = message.ExecutionType;
			// The sequence id comes from the started message; ExecutedDuringTransaction relies on
			// it.
			this.SequenceId = message.SequenceId;
			_execCallStack = message.CallTrace;

			AddRawMessage(message);
			if(PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseCommandChanged(this);
			}
		}

		/// <summary>
		/// Handles the command execution ended message.
		/// </summary>
		/// <param name="message">The message.</param>
		private void HandleCommandExecutionEndedMessage(CommandExecutionEndedMessage message)
		{
			if(message == null)
			{
				return;
			}

			foreach(var parameterInfo in message.Parameters)
			{
				var parameter =_parameters.GetValue(parameterInfo.Ordinal);
				// The ended message may carry parameters the started message lacked; those are
				// created here so their output values are not lost.
				if(parameter == null)			// can occur when the SetParameterMessage didn't arrive. In that case create a new one. 
				{
					parameter = new Parameter(parameterInfo);
					_parameters.Add(parameterInfo.Ordinal, parameter);
				}
				parameter.ValueAfterExecution = parameterInfo.Value;
				parameter.ValueAfterExecutionTruncated = parameterInfo.ValueTruncated;
			}

			this.ExecutionEndTimeUTC = message.ExecutionEndedOn;
			this.ExecutionDurationInMS = message.ExecutionTimeInMS;
			this.RowsAffected = message.RowsAffected;
			AddRawMessage(message);
			if(PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseCommandChanged(this);
			}
		}

		/// <summary>
		/// Checks the type of the string in stack trace file name.
		/// </summary>
		/// <param name="callStackFrames">The call stack frames.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		private bool CheckStringInStackTraceFileName(CallStack callStackFrames, string fileName)
		{
			return callStackFrames.SearchCallStack(callStackFrame => callStackFrame.CheckFileName(fileName));
		}

		/// <summary>
		/// Checks the type of the string in stack trace declaring.
		/// </summary>
		/// <param name="callStackFrames">The call stack frames.</param>
		/// <param name="declaringType">Type of the declaring.</param>
		/// <returns></returns>
		private bool CheckStringInStackTraceDeclaringType(CallStack callStackFrames, string declaringType)
		{
			// Declaring type matches on a substring, whereas method names must match exactly.
			return callStackFrames.SearchCallStack(callStackFrame => callStackFrame.DeclaringTypeName.Contains(declaringType));
		}
		
		/// <summary>
		/// Checks the string in stack trace method name.
		/// </summary>
		/// <param name="callStackFrames">The call stack frames.</param>
		/// <param name="methodName">Name of the method.</param>
		/// <returns></returns>
		private bool CheckStringInStackTraceMethodName(CallStack callStackFrames, string methodName)
		{
			return callStackFrames.SearchCallStack(callStackFrame => callStackFrame.MethodName == methodName);
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets/sets the command id
		/// </summary>
		public Guid CommandId { get; set; }

		/// <summary>
		/// Gets or sets the execution duration in MS.
		/// </summary>
		public double ExecutionDurationInMS
		{
			get { return _executionDurationInMS; }
			set
			{
				// The change flag is passed along so listeners can tell a real change from a
				// repeated set of the same value.
				bool hasChanged = (_executionDurationInMS != value);
				_executionDurationInMS = value;
				OnPropertyChanged("ExecutionDurationInMS", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the DataReader read duration in MS.
		/// </summary>
		public double DataReaderReadDurationInMS
		{
			get { return _dataReaderReadDurationInMS; }
			set
			{
				bool hasChanged = (_dataReaderReadDurationInMS != value);
				_dataReaderReadDurationInMS = value;
				OnPropertyChanged("DataReaderReadDurationInMS", hasChanged);
			}
		}

		/// <summary>
		/// Gets the details of the parameters which are available for this command element.
		/// </summary>
		public List<Parameter> Parameters
		{
			get
			{
				return _parameters.OrderBy(kvp=>kvp.Key).Select(kvp=>kvp.Value).ToList();
			}
		}

		/// <summary>
		/// Gets or sets the execution type.
		/// </summary>
		public CommandExecutionType ExecutionType
		{
			get { return _executionType; }
			set
			{
				bool hasChanged = (_executionType != value);
				_executionType = value;
				OnPropertyChanged("ExecutionType", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the execution start time UTC.
		/// </summary>
		public DateTime? ExecutionStartTimeUTC
		{
			get { return _executionStartTimeUTC; }
			set
			{
				bool hasChanged = _executionStartTimeUTC != value;
				_executionStartTimeUTC = value;
				OnPropertyChanged("ExecutionStartTimeUTC", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the execution end time UTC.
		/// </summary>
		public DateTime? ExecutionEndTimeUTC
		{
			get { return _executionEndTimeUTC; }
			set
			{
				bool hasChanged = _executionEndTimeUTC != value;
				_executionEndTimeUTC = value;
				OnPropertyChanged("ExecutionEndTimeUTC", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the DataReader read start time UTC.
		/// </summary>
		public DateTime? DataReaderReadStartTimeUTC
		{
			get { return _dataReaderReadStartTimeUTC; }
			set
			{
				bool hasChanged = _dataReaderReadStartTimeUTC != value;
				_dataReaderReadStartTimeUTC = value;
				OnPropertyChanged("DataReaderReadStartTimeUTC", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the DataReader read end time UTC.
		/// </summary>
		public DateTime? DataReaderReadEndTimeUTC
		{
			get { return _dataReaderReadEndTimeUTC; }
			set
			{
				bool hasChanged = _dataReaderReadEndTimeUTC != value;
				_dataReaderReadEndTimeUTC = value;
				OnPropertyChanged("DataReaderReadEndTimeUTC", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the command text.
		/// </summary>
		public string CommandText
		{
			get { return _commandText; }
			set
			{
				bool hasChanged = (_commandText != value);
				_commandText = value;
				OnPropertyChanged("CommandText", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the type of command.
		/// </summary>
		public CommandType TypeOfCommand
		{
			get { return _typeOfCommand; }
			set
			{
				bool hasChanged = (_typeOfCommand != value);
				_typeOfCommand = value;
				OnPropertyChanged("TypeOfCommand", hasChanged);
			}
		}
		
		/// <summary>
		/// Gets or sets the rows affected.
		/// </summary>
		public int RowsAffected
		{
			get { return _rowsAffected; }
			set
			{
				bool hasChanged = (_rowsAffected != value);
				_rowsAffected = value;
				OnPropertyChanged("RowsAffected", hasChanged);
			}
		}
		
		/// <summary>
		/// Gets or sets the rows read.
		/// </summary>
		public int RowsRead
		{
			get { return _rowsRead; }
			set
			{
				bool hasChanged = (_rowsRead != value);
				_rowsRead = value;
				OnPropertyChanged("RowsRead", hasChanged);
			}
		}

		/// <summary>
		/// Gets or sets the query plan statistics.
		/// </summary>
		public DataTable QueryPlanStatistics
		{
			get { return _queryPlanStatistics; }
			set
			{
				// Set without raising a change notification, unlike the other properties.
				_queryPlanStatistics = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the containing transaction id.
		/// </summary>
		public Guid ContainingTransactionId { get; set; }
		
		/// <summary>
		/// Gets or sets the containing usage period id.
		/// </summary>
		public Guid ContainingUsagePeriodId { get; set; }
		#endregion
	}
}
