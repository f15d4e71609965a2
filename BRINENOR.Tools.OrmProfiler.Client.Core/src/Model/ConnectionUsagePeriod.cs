using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
	/// <summary>
	/// Usage period for a connection. A connection can have multiple usage periods per it lifetime, as a connection
	/// object is re-used. Each Open() and Close()/Dispose() pair represents a usage period.
	/// </summary>
	[Serializable]
	public class ConnectionUsagePeriod : ModelBase
	{
		#region Class Member Declarations
		private double _durationInMS;
		private DateTime? _startTimeUTC;
		private DateTime? _endTimeUTC;
		private string _connectionString;
		/// <summary>
		/// Keyed by transaction id. An entry stays only while at least one kept command refers to
		/// it, because FilterCommands drops transactions that no longer have a key in
		/// _commandsPerTransaction.
		/// </summary>
		private Dictionary<Guid, Transaction> _transactions;
		private Dictionary<Guid, Command> _commands;
		/// <summary>
		/// Together with _transactionPerCommand this forms a two-way link between commands and
		/// transactions. Both maps are always written in the same step in AddCommand and cleared in
		/// the same step in FilterCommands, so they must be kept in step.
		/// </summary>
		private MultiValueDictionary<Guid, Guid> _commandsPerTransaction;
		private Dictionary<Guid, Guid> _transactionPerCommand;
		private CallStack _connectionOpenCallStack;
		private CallStack _connectionCloseCallStack;
		#endregion
		
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionUsagePeriod"/> class.
		/// </summary>
		/// <param name="connectionId">The connection id.</param>
		/// <param name="usagePeriodId">The usage period id.</param>
		/// <param name="instanceId">The instance id.</param>
		public ConnectionUsagePeriod(Guid connectionId, Guid usagePeriodId, Guid instanceId)
			: base(instanceId, ModelElementType.ConnectionUsagePeriod)
		{
			this.UsagePeriodId = usagePeriodId;
			this.ConnectionId = connectionId;
			_transactions = new Dictionary<Guid, Transaction>();
			_commands = new Dictionary<Guid, Command>();
			_commandsPerTransaction = new MultiValueDictionary<Guid, Guid>();
			_transactionPerCommand = new Dictionary<Guid, Guid>();
		}


		/// <summary>
		/// Gets the Callstack for the connection opening. If not set because the producer doesn't send it, it will return an
		/// empty CallStack instance with no frames in it.
		/// </summary>
		/// <returns>Callstack for the connection opening.</returns>
		public CallStack GetConnectionOpenCallTrace()
		{
			// A new empty instance is returned on each call when none was received. Its identity
			// must not be compared across calls.
			return _connectionOpenCallStack ?? new CallStack();
		}
		
		
		/// <summary>
		/// Gets the Callstack for the connection closing. If not set because the producer doesn't send it, it will return an
		/// empty CallStack instance with no frames in it.
		/// </summary>
		/// <returns>Callstack for the connection closing.</returns>
		public CallStack GetConnectionCloseCallTrace()
		{
			return _connectionCloseCallStack ?? new CallStack();
		}


		/// <summary>
		/// Gets the element's id (the usageperiod id)
		/// </summary>
		/// <returns>usageperiod id</returns>
		internal override Guid GetElementId()
		{
			return this.UsagePeriodId;
		}


		/// <summary>
		/// Filters the data of this class by query text, using the hashset 
		/// of queries. All entities held by this class not part of the hashset are removed.
		/// </summary>
		/// <param name="queries">Hashset with queries as strings</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByQueryText(HashSet<string> queries)
		{
			// The match is ordinal and case-sensitive on the substring, so "select" does not match
			// "SELECT".
			FilterCommands(queries, query => _commands.Where(kvp => kvp.Value.CommandText.Contains(query)).Select(kvp => kvp.Key).ToHashSet());
		}


		/// <summary>
		/// Filters the data of this class by object name, using the hashset 
		/// of object names. All entities held by this class not part of the hashset are removed.
		/// </summary>
		/// <param name="objectNames">Hashset with object names as strings</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByTrargetObject(HashSet<string> objectNames)
		{
			// objName is inserted into the pattern without escaping, so regex metacharacters in a
			// name change the match. The pattern needs a whitespace or '.' before and after the
			// name, optionally wrapped in quotes, brackets or backticks. For example, "FROM
			// [Orders] WHERE" matches Orders. A name at the very start or end of the text never
			// matches.
			FilterCommands(objectNames, objName => _commands.Where(kvp => Regex.IsMatch(kvp.Value.CommandText, @"[\s|\.][" + "\"" + @"|\[|`]*" + objName + @"[" + "\"" + @"|\]|`]*[\s|\.]", RegexOptions.Compiled)).Select(kvp => kvp.Key).ToHashSet());
		}


		/// <summary>
		/// Filters the data of this class by command type, using the passed command type. 
		/// All entities held by this class not part of the hashset are removed.
		/// </summary>
		/// <param name="commandType">Type of the command to retain.</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByCommandType(CommandType commandType)
		{
			var matchingKeys = _commands.Where(kvp => kvp.Value.TypeOfCommand == commandType).Select(kvp => kvp.Key).ToHashSet(); 
			FilterCommands(matchingKeys);
		}


		/// <summary>
		/// Filters the data of this class by command execution type, using the passed command execution types. 
		/// All commands held by this class which don't match one of the passed execution types are removed.
		/// </summary>
		/// <param name="commandExecutionTypes">The command execution types to retain.</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByCommandExecutionType(HashSet<CommandExecutionType> commandExecutionTypes)
		{
            HashSet<Guid> matchingKeys = new HashSet<Guid>();
            // The result is the union over all given execution types, so an empty set removes
            // every command.
            foreach (var commandExecutionType in commandExecutionTypes)
            {
                var currentExectypeKeys = _commands.Where(kvp => kvp.Value.ExecutionType == commandExecutionType).Select(kvp => kvp.Key).ToHashSet();
                matchingKeys.AddRange(currentExectypeKeys);
            }

            FilterCommands(matchingKeys);
		}


		/// <summary>
		/// Filters the data of this class by a fragment found in the stack trace of the nodes held by this class. All items
		/// of which the stack trace doesn't contain at least one of the passed fragments are removed.
		/// </summary>
		/// <param name="stackTraceFragments">The stack trace fragments to retain.</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByStackTrace(HashSet<string> stackTraceFragments)
		{
			FilterCommands(stackTraceFragments, stackTraceFragment => _commands.Where(kvp => kvp.Value.CheckStringInStackTrace(stackTraceFragment)).Select(kvp => kvp.Key).ToHashSet());
		}


		/// <summary>
		/// Filters the data of this class by a fragment found in the stack trace of the nodes held by this class. All items
		/// of which the stack trace doesn't contain at least one of the passed fragments are removed.
		/// </summary>
		/// <param name="fileName">the file name to search for.</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByStackTraceFileName(string fileName)
		{
			// The set holds a single name, so only commands whose stack traces contain that file
			// name are kept.
			HashSet<string> fileNames = new HashSet<string>();
			fileNames.Add(fileName);
            FilterCommands(fileNames, file => _commands.Where(kvp => kvp.Value.SearchStackTracesForFileName(file)).Select(kvp => kvp.Key).ToHashSet());
		}


		/// <summary>
		/// Filters the data of this class by a fragment found in the stack trace of the nodes held by this class. All items
		/// of which the stack trace doesn't contain at least one of the passed fragments are removed.
		/// </summary>
		/// <param name="methodName">the method name to search for.</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByStackTraceMethodName(string methodName)
		{
			HashSet<string> methods = new HashSet<string>();
			methods.Add(methodName);
			FilterCommands(methods, method => _commands.Where(kvp => kvp.Value.SearchStackTracesForMethodName(method)).Select(kvp => kvp.Key).ToHashSet());
		}


		/// <summary>
		/// Filters the data of this class by a fragment found in the stack trace of the nodes held by this class. All items
		/// of which the stack trace doesn't contain at least one of the passed fragments are removed.
		/// </summary>
		/// <param name="declaringType">the declaring type to search for.</param>
		/// <remarks>This method needs to run in atomic mode because all rows matching the criteria set in this method
		/// need to be marked as filter out</remarks>
		internal void FilterByStackTraceDeclaringType(string declaringType)
		{
			HashSet<string> declaringTypes = new HashSet<string>();
			declaringTypes.Add(declaringType);
			FilterCommands(declaringTypes, dType => _commands.Where(kvp => kvp.Value.SearchStackTracesForDeclaringType(dType)).Select(kvp => kvp.Key).ToHashSet());
		}


		internal List<Guid> GetCommandIdsForTransactionId(Guid transactionId)
		{
			return _commandsPerTransaction.GetValues(transactionId, true).ToList();
		}


		/// <summary>
		/// Processes a profiler message
		/// </summary>
		/// <param name="message">Message to process</param>
		internal void ProcessMessage(ProfilerMessage message)
		{
			switch(message.TypeOfMessage)
			{
				case MessageType.ConnectionClosed:
					HandleConnectionClosedMessage(message as ConnectionClosedMessage);
					break;
				case MessageType.ConnectionOpened:
					HandleConnectionOpenedMessage(message as ConnectionOpenedMessage);
					break;
				
				case MessageType.CommandExecutionEnded:
				case MessageType.DataReaderReadStarted:
				case MessageType.CommandExecutionStarted:
				case MessageType.DataReaderReadEnded:
					// A message of one of these types that does not implement ICommandMessage, or
					// that carries an empty command id, is ignored because AddCommand returns
					// null. ProcessMessage is only called on a non-null result from AddCommand.
					Command command = AddCommand(message as ICommandMessage);
					if(command != null)
					{
						command.ProcessMessage(message);
					}
					break;

				case MessageType.TransactionEnded:
				case MessageType.TransactionStarted:
					AddTransaction(message as ITransactionMessage)
						.ProcessMessage(message);
					break;

				case MessageType.ExceptionCaught:
					HandleException(message as ExceptionCaughtMessage);
					break;
			}
		}


		/// <summary>
		/// Visits the element with the passed <see cref="VisitorBase"/> instance.
		/// </summary>
		/// <param name="visitor">VisitorBase instance to visit this element with.</param>
		protected internal override void Visit(VisitorBase visitor)
		{
			if(visitor == null)
			{
				return;
			}
			foreach(var c in _commands.Values)
			{
				visitor.Handle(c);
			}

			foreach(var t in _transactions.Values)
			{
				visitor.Handle(t);
			}				
		}


		/// <summary>
		/// Handles a generic exception
		/// </summary>
		private void HandleException(ExceptionCaughtMessage message)
		{
			// A message with no command id belongs to the connection itself and is only kept as a
			// raw message.
			if(Guid.Empty == message.CommandId)
			{
				HandleConnectionException(message);
			}
			else
			{
				HandleCommandException(message);
			}
		}


		/// <summary>
		/// Handles a generic connection exception
		/// </summary>
		/// <param name="message"></param>
		private void HandleConnectionException(ExceptionCaughtMessage message)
		{
			if(message == null)
			{
				return;
			}
			AddRawMessage(message);
		}


		/// <summary>
		/// Handles the command exceptions
		/// </summary>
		/// <param name="message">Message.</param>
		private void HandleCommandException(ExceptionCaughtMessage message)
		{
			if(message == null)
			{
				return;
			}
			Command c = AddCommand(message.CommandId, message.ApplicationInstanceId, message.TransactionId, message.SequenceId);
			if(c == null)
			{
				return;
			}
			c.ProcessMessage(message);
		}


		/// <summary>
		/// Handles a ConnectionOpenedMessage
		/// </summary>
		/// <param name="message">Message.</param>
		private void HandleConnectionOpenedMessage(ConnectionOpenedMessage message)
		{
			if(message == null)
			{
				return;
			}
			this.StartTimeUTC = message.OpenedOn;
			this.ConnectionString = message.ConnectionString;
			this.SequenceId = message.SequenceId;
			_connectionOpenCallStack = message.CallTrace;
			AddRawMessage(message);
			// PostDetailedChangeMessages is copied into each new Command and Transaction when it
			// is created. Changing it later does not affect children that already exist.
			if(this.PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseConnectionUsagePeriodChanged(this);
			}
		}


		/// <summary>
		/// Handles a ConnectionClosedMessage
		/// </summary>
		/// <param name="message">Message.</param>
		private void HandleConnectionClosedMessage(ConnectionClosedMessage message)
		{
			if(message == null)
			{
				return;
			}
			this.EndTimeUTC = message.ClosedOn;
			// The duration is taken from the message rather than computed from the start and end
			// times, so it can differ from EndTimeUTC minus StartTimeUTC.
			this.DurationInMS = message.TotalTimeConnectionStayedOpenInMS;
			_connectionCloseCallStack = message.CallTrace;
			AddRawMessage(message);
			if(this.PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseConnectionUsagePeriodChanged(this);
			}
		}


		/// <summary>
		/// Adds a command to this connection usage period instance.
		/// </summary>
		/// <param name="message">Message containing the command</param>
		/// <returns>The command added or the existing one if the message is a duplicate.</returns>
		private Command AddCommand(ICommandMessage message)
		{
			if(message == null)
			{
				return null;
			}
			return AddCommand(message.CommandId, message.ApplicationInstanceId, message.TransactionId, message.SequenceId);
		}


		/// <summary>
		/// Adds the command.
		/// </summary>
		/// <param name="commandId">The command id.</param>
		/// <param name="applicationInstanceId">The application instance id.</param>
		/// <param name="transactionId">The transaction id.</param>
		/// <param name="sequenceId">The sequence id.</param>
		/// <returns>the new command added or the existing value if already present.</returns>
		private Command AddCommand(Guid commandId, Guid applicationInstanceId, Guid transactionId, long sequenceId)
		{
			// Messages with an empty command id are not tracked. Callers that get null back skip
			// ProcessMessage.
			if(commandId == Guid.Empty)
			{
				return null;
			}
			// A duplicate message returns the existing command unchanged. Its transaction and
			// sequence id stay as they were when the command was first seen.
			Command c = _commands.GetValue(commandId);
			if(c != null)
			{
				return c;
			}

			c = new Command(commandId, applicationInstanceId)
			{
				ContainingUsagePeriodId = this.UsagePeriodId,
				ContainingTransactionId = transactionId,
				SequenceId = sequenceId,
				PostDetailedChangeMessages = this.PostDetailedChangeMessages
			};
			_commands.Add(commandId, c);

			// add the command to the transaction dictionary if the command is within a tx
			bool addedToTx = false;
			// Any transaction id other than Guid.Empty creates the transaction when it is not yet
			// known. This happens even before a TransactionCreatedMessage has arrived.
			if(transactionId != Guid.Empty)
			{
				// command is part of the transaction. This automatically adds the transaction to the connection 
				// usage period object.
				AddTransaction(transactionId, applicationInstanceId);

				// A command can be tied to only one transaction. _transactionPerCommand.Add would
				// throw on a second entry for the same command id, but that cannot happen here
				// because this branch runs only for a command that was just created.
				if(!_commandsPerTransaction.ContainsValue(transactionId, commandId))
				{
					_commandsPerTransaction.Add(transactionId, commandId);
					_transactionPerCommand.Add(commandId, transactionId);
					addedToTx = true;
				}
			}

			if(this.PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseCommandAdded(this, c);
				if(addedToTx)
				{
					EventDispatcherSingleton.GetInstance().RaiseCommandAssociatedWithTransaction(this, c);
				}
			}

			return c;
		}


		/// <summary>
		/// Adds the transaction.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>the new transaction added or the existing value if already present.</returns>
		private Transaction AddTransaction(ITransactionMessage message)
		{
			if(message == null)
			{
				return null;
			}
			return AddTransaction(message.TransactionId, message.ApplicationInstanceId);
		}


		/// <summary>
		/// Adds the transaction.
		/// </summary>
		/// <param name="transactionId">The transaction id.</param>
		/// <param name="applicationInstanceId">The application instance id.</param>
		/// <returns>the new transaction added or the existing value if already present.</returns>
		private Transaction AddTransaction(Guid transactionId, Guid applicationInstanceId)
		{
			Transaction result = _transactions.GetValue(transactionId);

			if(result == null)
			{
				result = new Transaction(transactionId, applicationInstanceId)
				{
					ContainingUsagePeriodId = this.UsagePeriodId,
					PostDetailedChangeMessages = this.PostDetailedChangeMessages
				};
				_transactions.Add(transactionId, result);
				if(this.PostDetailedChangeMessages)
				{
					EventDispatcherSingleton.GetInstance().RaiseTransactionAdded(this, result);
				}
			}
			return result;
		}


        /// <summary>
        /// Filters the commands.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="filterFunc">The filter func.</param>
        private void FilterCommands(HashSet<string> filters, Func<string, HashSet<Guid>> filterFunc)
        {
            // The result is the union of the matches per filter, so a command is kept when any one
            // filter matches it. An empty filter set removes every command.
            HashSet<Guid> matchingKeys = new HashSet<Guid>();
            foreach (var filter in filters)
            {
                var currentFilterBatchResult = filterFunc(filter);
                matchingKeys.AddRange(currentFilterBatchResult);
            }

            FilterCommands(matchingKeys);
        }


		/// <summary>
		/// Filters the commands.
		/// </summary>
		/// <param name="matchingKeys">The matching keys.</param>
		private void FilterCommands(HashSet<Guid> matchingKeys)
		{
			// The ids to drop are copied to a list first because removing entries from a
			// Dictionary while enumerating it throws. If matchingKeys is empty, every command is
			// removed.
			List<Guid> toRemove = _commands.Where(kvp => !matchingKeys.Contains(kvp.Key)).Select(kvp => kvp.Key).ToList();
			foreach(var key in toRemove)
			{
				_commands.Remove(key);
			}

			// filter the commands per transaction as well
			foreach(var kvp in _transactionPerCommand.Where(kvp => toRemove.Contains(kvp.Key)).
				Select(kvp => kvp).
				ToDictionary(kvp => kvp.Key, kvp => kvp.Value))
			{
				_transactionPerCommand.Remove(kvp.Key);
				_commandsPerTransaction.Remove(kvp.Value, kvp.Key);
			}

			// remove transactions without record in _commandsPerTransaction			
			foreach(var tk in _transactions.Where(kvp=>!_commandsPerTransaction.ContainsKey(kvp.Key)).Select(kvp=>kvp.Key).ToHashSet())
			{
				_transactions.Remove(tk);
			}
		}
		
		

		#region Class Property Declarations
		public Guid ConnectionId { get; private set; }


		public Guid UsagePeriodId { get; private set; }
		
		
		/// <summary>
		/// Gets / sets DurationInMS
		/// </summary>
		public double DurationInMS
		{
			get { return _durationInMS; }
			set 
			{ 
				// OnPropertyChanged is always called, and hasChanged tells it whether the value
				// actually differed.
				bool hasChanged = (_durationInMS != value);
				_durationInMS = value; 
				OnPropertyChanged("DurationInMS", hasChanged);
			}
		}
		
		
		/// <summary>
		/// number of commands executed using this usage period
		/// </summary>
		public int NumberOfCommands
		{
			get { return _commands.Count; }
		}
		
		
		/// <summary>
		/// Gets / sets when the connection usage period started
		/// </summary>
		public DateTime? StartTimeUTC
		{
			get { return _startTimeUTC; }
			set 
			{ 
				bool hasChanged = _startTimeUTC != value;
				_startTimeUTC = value; 
				OnPropertyChanged("StartTimeUTC", hasChanged);
			}
		}
		
		
		/// <summary>
		/// Gets / sets when the connection usage period ended
		/// </summary>
		public DateTime? EndTimeUTC
		{
			get { return _endTimeUTC; }
			set 
			{
				bool hasChanged = _endTimeUTC != value;
				_endTimeUTC = value; 
				OnPropertyChanged("EndTimeUTC", hasChanged);
			}
		}


		/// <summary>
		/// Gets / sets the raw connection string used for this usage period
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set 
			{ 
				bool hasChanged = (_connectionString != value);
				_connectionString = value; 
				OnPropertyChanged("ConnectionString", hasChanged);
			}
		}


		/// <summary>
		/// True if the number of commands this element holds is zero, otherwise false. Can be used to check if this
		/// element should be shown in a UI.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// This is equivalent to NumberOfCommands being zero, and it becomes true after a
				// filter that matches nothing.
				return !_commands.Values.Any();
			}
		}
		#endregion
	}
}
