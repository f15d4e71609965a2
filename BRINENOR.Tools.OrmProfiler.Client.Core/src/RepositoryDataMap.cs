using System;
using System.Collections.Generic;
using System.Linq;

using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Repository class which holds all model data (connections, commands, transactions). It also holds statistical information,
	/// for example a global time of usage for a (transient) connection, cleanup operations, etc.
	/// </summary>
	public class RepositoryDataMap : IRepositoryDataMap
	{
		#region Class Member Declarations
		private readonly Dictionary<Guid, Connection> _connections;
		private readonly Dictionary<Guid, Command> _commands;
		private readonly Dictionary<Guid, Transaction> _transactions;
		private readonly Dictionary<Guid, ConnectionUsagePeriod> _usagePeriods;
		private readonly Dictionary<Guid, Guid> _connectionIdPerCommandId;
		private readonly Dictionary<Guid, Guid> _transactionIdPerCommandId;
		private readonly Dictionary<Guid, Guid> _usagePeriodIdPerCommandId;
		private readonly Dictionary<Guid, Guid> _usagePeriodIdPerTransactionId;
		private readonly Dictionary<Guid, Guid> _connectionIdPerUsagePeriodId;
		private readonly Dictionary<Guid, Guid> _connectionIdPerTransactionId;
		private readonly MultiValueDictionary<Guid, Guid> _commandIdsPerConnectionId;
		private readonly MultiValueDictionary<Guid, Guid> _commandIdsPerTransactionId;
		private readonly MultiValueDictionary<Guid, Guid> _usagePeriodIdsPerConnectionId;
		private readonly MultiValueDictionary<Guid, Guid> _commandIdsPerUsagePeriodId;
		private readonly MultiValueDictionary<Guid, Guid> _transactionIdPerUsagePeriodId;
		private readonly Dictionary<Guid, double> _usageTimeInMSPerUsagePeriodId;
		private readonly Dictionary<Guid, int> _threadIdPerCommandId;		
		private readonly bool _enableDataAggregation;
		private readonly Dictionary<Guid, RepositoryApplicationAggregator> _aggregatorsPerApplicationId;
		private Connection _currentConnection;
		private ConnectionUsagePeriod _currentUsagePeriod;

		/// <summary>
		/// The minimum date time found on all connections in this repository. Used to obtain the lower bound of the graphs.
		/// </summary>
		private DateTime? _minimumDateTimeFoundOnConnection;

		/// <summary>
		/// The maximum date time found on all connections in this repository. Used to obtain the upper bound of the graphs.
		/// </summary>
		private DateTime? _maximumDateTimeFoundOnConnection;
		#endregion


		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryDataMap"/> class with no data aggregation enabled
		/// </summary>
		public RepositoryDataMap() : this(false)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryDataMap"/> class with optional data aggregation.
		/// </summary>
		/// <param name="enableDataAggregation">if set to <c>true</c> data aggregation is enabled in this repository and will aggregate data per ApplicationId for which
		/// real-time updates will appear. The application can then opt to timestamp the transient application resources.</param>
		public RepositoryDataMap(bool enableDataAggregation)
		{
			_enableDataAggregation = enableDataAggregation;
			_connections = new Dictionary<Guid, Connection>();
			_connectionIdPerCommandId = new Dictionary<Guid, Guid>();
			_transactionIdPerCommandId = new Dictionary<Guid, Guid>();
			_commands = new Dictionary<Guid, Command>();
			_transactions = new Dictionary<Guid, Transaction>();
			_commandIdsPerConnectionId = new MultiValueDictionary<Guid, Guid>();
			_commandIdsPerTransactionId = new MultiValueDictionary<Guid, Guid>();
			_usagePeriodIdsPerConnectionId = new MultiValueDictionary<Guid, Guid>();
			_usagePeriods = new Dictionary<Guid, ConnectionUsagePeriod>();
			_commandIdsPerUsagePeriodId = new MultiValueDictionary<Guid, Guid>();
			_transactionIdPerUsagePeriodId = new MultiValueDictionary<Guid, Guid>();
			_usagePeriodIdPerCommandId = new Dictionary<Guid, Guid>();
			_usagePeriodIdPerTransactionId = new Dictionary<Guid, Guid>();
			_connectionIdPerTransactionId = new Dictionary<Guid, Guid>();
			_connectionIdPerUsagePeriodId = new Dictionary<Guid, Guid>();
			_usageTimeInMSPerUsagePeriodId = new Dictionary<Guid, double>();
			_threadIdPerCommandId = new Dictionary<Guid, int>();
			_aggregatorsPerApplicationId = new Dictionary<Guid, RepositoryApplicationAggregator>();
			_minimumDateTimeFoundOnConnection = null;
			_maximumDateTimeFoundOnConnection = null;
		}


		/// <summary>
		/// Gets all the <see cref="ConnectionUsagePeriod"/> instances in this repository.
		/// </summary>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<ConnectionUsagePeriod> GetAllUsagePeriods(bool sortOnSequenceId)
		{
			return SortAndWrapData(_usagePeriods.Values, sortOnSequenceId);
		}


		/// <summary>
		/// Gets all the <see cref="Command"/> instances in this repository.
		/// </summary>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<Command> GetAllCommands(bool sortOnSequenceId)
		{
			return SortAndWrapData(_commands.Values, sortOnSequenceId);
		}


		/// <summary>
		/// Gets all the <see cref="Connection"/> instances in this repository.
		/// </summary>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<Connection> GetAllConnections(bool sortOnSequenceId)
		{
			return SortAndWrapData(_connections.Values, sortOnSequenceId);
		}


		/// <summary>
		/// Gets all the <see cref="Transaction"/> instances in this repository.
		/// </summary>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<Transaction> GetAllTransactions(bool sortOnSequenceId)
		{
			return SortAndWrapData(_transactions.Values, sortOnSequenceId);
		}


		/// <summary>
		/// Gets all the <see cref="ConnectionUsagePeriod" /> instances stored in this repository for the <see cref="Connection" /> specified.
		/// </summary>
		/// <param name="connection">The connection to return all usage periods for</param>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<ConnectionUsagePeriod> GetAllUsagePeriodsForConnection(Connection connection, bool sortOnSequenceId)
		{
			if(connection == null)
			{
				// empty list
				return new List<ConnectionUsagePeriod>();
			}
			var toReturn = new List<ConnectionUsagePeriod>();
			ConnectionUsagePeriod currentUsagePeriod;
			// A connection with no usage periods yields an empty sequence rather than an error, so
			// an empty list is returned.
			foreach(var commandIdContainedByConnectionId in _usagePeriodIdsPerConnectionId.GetValues(connection.ConnectionId, true))
			{
				currentUsagePeriod = _usagePeriods.GetValue(commandIdContainedByConnectionId);
				// Ids whose usage period is no longer stored are skipped, so the list only holds
				// instances still present.
				if(currentUsagePeriod != null)
				{
					toReturn.Add(currentUsagePeriod);
				}
			}
			if(sortOnSequenceId)
			{
				return SortAndWrapData(toReturn, sortOnSequenceId);
			}
			return toReturn;
		}


		/// <summary>
		/// Gets all the <see cref="Command" /> instances stored in this repository contained by the <see cref="ConnectionUsagePeriod" /> specified.
		/// </summary>
		/// <param name="usagePeriod">The usage period to return all commands for</param>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<Command> GetAllCommandsForUsagePeriod(ConnectionUsagePeriod usagePeriod, bool sortOnSequenceId)
		{
			if(usagePeriod == null)
			{
				// empty list
				return new List<Command>();
			}
			return GetAllChildrenContainedByParent(_commandIdsPerUsagePeriodId, usagePeriod.UsagePeriodId, _commands, sortOnSequenceId);
		}


		/// <summary>
		/// Gets all the <see cref="Command" /> instances stored in this repository contained by the <see cref="Transaction" /> specified.
		/// </summary>
		/// <param name="transaction">The transaction to return all commands for</param>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<Command> GetAllCommandsForTransaction(Transaction transaction, bool sortOnSequenceId)
		{
			if(transaction == null)
			{
				// empty collection.
				return new List<Command>();
			}
			return GetAllChildrenContainedByParent(_commandIdsPerTransactionId, transaction.TransactionId, _commands, sortOnSequenceId);
		}


		/// <summary>
		/// Gets all the <see cref="Transaction" /> instances stored in this repository contained by the <see cref="ConnectionUsagePeriod" /> specified.
		/// </summary>
		/// <param name="usagePeriod">The usage period to return all transactions for</param>
		/// <param name="sortOnSequenceId">if set to <c>true</c> the returned data is sorted on <see cref="ModelBase.SequenceId"/> ascending.</param>
		public List<Transaction> GetAllTransactionsForUsagePeriod(ConnectionUsagePeriod usagePeriod, bool sortOnSequenceId)
		{
			if(usagePeriod == null)
			{
				// empty list
				return new List<Transaction>();
			}
			return GetAllChildrenContainedByParent(_transactionIdPerUsagePeriodId, usagePeriod.UsagePeriodId, _transactions, sortOnSequenceId);
		}


		/// <summary>
		/// Gets the usage time in ms for the <see cref="ConnectionUsagePeriod"/> specified.
		/// </summary>
		/// <param name="usagePeriodId">The id of the usage period to get the usage time for.</param>
		/// <returns>the usage time or 0 if the usage period was unknown, or very short</returns>
		public double GetUsagePeriodUsageTimeInMS(Guid usagePeriodId)
		{
			// Unknown ids give 0, the default of double, so callers cannot tell an unknown period
			// from one whose commands took no time.
			return _usageTimeInMSPerUsagePeriodId.GetValue(usagePeriodId);
		}


		/// <summary>
		/// Gets the Thread id of the command as found by the profiler. This is NOT the thread the command was executed on. Only use this as a non-unique
		/// thread group id.
		/// </summary>
		/// <param name="commandId">The id of the command to get the thread id for.</param>
		/// <returns>the thread id</returns>
		public int GetCommandThreadId(Guid commandId)
		{
			// Unknown command ids give 0, which is indistinguishable from a real thread id of 0.
			return _threadIdPerCommandId.GetValue(commandId);
		}


		/// <summary>
		/// Gets the <see cref="Connection" /> which contains the <see cref="Command"/> specified, or null if not found
		/// </summary>
		/// <param name="command">The command to get the connection for.</param>
		/// <returns>Connection instance containing the Command instance specified, otherwise null</returns>
		public Connection GetConnection(Command command)
		{
			if(command == null)
			{
				return null;
			}
			// find connection id for command
			var connectionId = _connectionIdPerCommandId.GetValue(command.CommandId);
			// Guid.Empty is the not-found result of the id lookup, so an unlinked command gives
			// null rather than a lookup on an empty id.
			if(connectionId == Guid.Empty)
			{
				return null;
			}
			// get connection
			return _connections.GetValue(connectionId);
		}


		/// <summary>
		/// Gets the <see cref="Connection" /> with the connectionId specified, or null if not found
		/// </summary>
		/// <param name="connectionId">The connection id.</param>
		/// <returns>Connection instance with the id specified, otherwise null</returns>
		public Connection GetConnection(Guid connectionId)
		{
			return _connections.GetValue(connectionId);
		}


		/// <summary>
		/// Gets the <see cref="Connection" /> which is part of the <see cref="ConnectionUsagePeriod"/> specified, or null if not found
		/// </summary>
		/// <param name="usagePeriod">The usage period to get the connection for.</param>
		/// <returns>Connection instance containing the usage period Instance specified, otherwise null</returns>
		public Connection GetConnection(ConnectionUsagePeriod usagePeriod)
		{
			if(usagePeriod == null)
			{
				return null;
			}
			// find connection id for usage period
			var connectionId = _connectionIdPerUsagePeriodId.GetValue(usagePeriod.UsagePeriodId);
			if(connectionId == Guid.Empty)
			{
				return null;
			}
			// get connection
			return _connections.GetValue(connectionId);
		}


		/// <summary>
		/// Gets the <see cref="Connection" /> which is part of the <see cref="Transaction"/> specified, or null if not found
		/// </summary>
		/// <param name="transaction">The transaction to get the connection for.</param>
		/// <returns>Connection instance containing the transaction Instance specified, otherwise null</returns>
		public Connection GetConnection(Transaction transaction)
		{
			if(transaction == null)
			{
				return null;
			}
			// find connection id for transaction
			var connectionId = _connectionIdPerTransactionId.GetValue(transaction.TransactionId);
			if(connectionId == Guid.Empty)
			{
				return null;
			}
			// get connection
			return _connections.GetValue(connectionId);
		}


		/// <summary>
		/// Gets the <see cref="Command" /> with the commandId specified, or null if not found
		/// </summary>
		/// <param name="commandId">The command id.</param>
		/// <returns>Command instance with the id specified, otherwise null</returns>
		public Command GetCommand(Guid commandId)
		{
			return _commands.GetValue(commandId);
		}


		/// <summary>
		/// Gets the <see cref="Transaction" /> with the transactionId specified, or null if not found
		/// </summary>
		/// <param name="transactionId">The transactionId.</param>
		/// <returns>Transaction instance with the id specified, otherwise null</returns>
		public Transaction GetTransaction(Guid transactionId)
		{
			return _transactions.GetValue(transactionId);
		}


		/// <summary>
		/// Gets the <see cref="Transaction" /> the <see cref="Command"/> is contained by, or null if not found
		/// </summary>
		/// <param name="command">The command instance.</param>
		/// <returns>Transaction instance the command instance contains, otherwise null</returns>
		public Transaction GetTransaction(Command command)
		{
			if(command == null)
			{
				return null;
			}
			// find transaction id for command
			var transactionId = _transactionIdPerCommandId.GetValue(command.CommandId);
			if(transactionId == Guid.Empty)
			{
				return null;
			}
			// get transaction
			return _transactions.GetValue(transactionId);
		}


		/// <summary>
		/// Gets the <see cref="ConnectionUsagePeriod" /> which contains the <see cref="Command"/> specified, or null if not found
		/// </summary>
		/// <param name="command">The command to get the usage period for.</param>
		/// <returns>ConnectionUsagePeriod instance containing the Command instance specified, otherwise null</returns>
		public ConnectionUsagePeriod GetUsagePeriod(Command command)
		{
			if(command == null)
			{
				return null;
			}
			// find usage period id for command
			var usagePeriodId = _usagePeriodIdPerCommandId.GetValue(command.CommandId);
			if(usagePeriodId == Guid.Empty)
			{
				return null;
			}
			// get usage period
			return _usagePeriods.GetValue(usagePeriodId);
		}


		/// <summary>
		/// Gets the <see cref="ConnectionUsagePeriod" /> with the usagePeriodId specified, or null if not found
		/// </summary>
		/// <param name="usagePeriodId">The id of the usage period.</param>
		/// <returns>ConnectionUsagePeriod instance with the id specified, otherwise null</returns>
		public ConnectionUsagePeriod GetUsagePeriod(Guid usagePeriodId)
		{
			return _usagePeriods.GetValue(usagePeriodId);
		}


		/// <summary>
		/// Gets the <see cref="ConnectionUsagePeriod" /> which contains the <see cref="Transaction"/> specified, or null if not found
		/// </summary>
		/// <param name="transaction">The transaction to get the usage period for.</param>
		/// <returns>ConnectionUsagePeriod instance containing the Transaction instance specified, otherwise null</returns>
		public ConnectionUsagePeriod GetUsagePeriod(Transaction transaction)
		{
			if(transaction == null)
			{
				return null;
			}
			// find usage period id for transaction
			var usagePeriodId = _usagePeriodIdPerTransactionId.GetValue(transaction.TransactionId);
			if(usagePeriodId == Guid.Empty)
			{
				return null;
			}
			// get usage period
			return _usagePeriods.GetValue(usagePeriodId);
		}


		/// <summary>
		/// Gets all the <see cref="RepositoryApplicationAggregator"/> instances in this repository.
		/// </summary>
		/// <returns></returns>
		public List<RepositoryApplicationAggregator> GetAllAggregators()
		{
			// Returns a copy of the aggregator list, so callers can iterate it while new
			// applications register aggregators.
			return _aggregatorsPerApplicationId.Values.ToList();
		}


		/// <summary>
		/// Adds the connection specified to the repository
		/// </summary>
		/// <param name="connection">The connection to add to the repository.</param>
		public void AddConnection(Connection connection)
		{
			// Setting a new current connection clears the current usage period, so commands or
			// transactions arriving without a known usage period id are not linked to a period of
			// the previous connection.
			_currentConnection = connection;
			_currentUsagePeriod = null;
			if(connection != null)
			{
				_connections[connection.ConnectionId] = connection;

				// The graph bounds only ever widen: the earliest CreatedOnUtc and latest
				// LastClosedOnUtc seen are kept, and removing connections in UpdateInterval does
				// not shrink them.
				var minDateTime = connection.CreatedOnUtc;
				if(!_minimumDateTimeFoundOnConnection.HasValue)
				{
					_minimumDateTimeFoundOnConnection = minDateTime;
				}
				else
				{
					if(_minimumDateTimeFoundOnConnection.Value > minDateTime)
					{
						_minimumDateTimeFoundOnConnection = minDateTime;
					}
				}
				var maxDateTime = connection.LastClosedOnUtc;
				if(!_maximumDateTimeFoundOnConnection.HasValue)
				{
					_maximumDateTimeFoundOnConnection = maxDateTime;
				}
				else
				{
					if(_maximumDateTimeFoundOnConnection < maxDateTime)
					{
						_maximumDateTimeFoundOnConnection = maxDateTime;
					}
				}
			}
		}


		/// <summary>
		/// Adds the command specified to the repository. It's associated with the current connection usage period.
		/// </summary>
		/// <param name="command">The command to add to the repository.</param>
		public void AddCommand(Command command)
		{
			if(command == null)
			{
				return;
			}
			_commands[command.CommandId] = command;
			// A command is linked through the usage period id it carries; the current usage period
			// is only the fallback when that id is unknown to this repository.
			var stampedUsagePeriod = _usagePeriods.GetValue(command.ContainingUsagePeriodId);
			if(stampedUsagePeriod == null)
			{
				// this should normally not happen as commands should be part of a usage period when commands are being added
				// to the repository.
				stampedUsagePeriod = _currentUsagePeriod;
			}
			// With no usage period at all the lookup uses Guid.Empty, so no connection is found
			// and the command is stored without any links to a connection or usage period.
			var containingConnection = _connections.GetValue(stampedUsagePeriod == null ? Guid.Empty : stampedUsagePeriod.ConnectionId);
			if(stampedUsagePeriod != null)
			{
				// register usage within the connection usage period
				_commandIdsPerUsagePeriodId.Add(stampedUsagePeriod.UsagePeriodId, command.CommandId);
				_usagePeriodIdPerCommandId[command.CommandId] = stampedUsagePeriod.UsagePeriodId;
				var usagePeriodUsage = _usageTimeInMSPerUsagePeriodId.GetValue(stampedUsagePeriod.UsagePeriodId);
				// Usage time accumulates per usage period as reader time plus execution time, e.g.
				// a command with 12.5 ms execution and 3 ms reading adds 15.5 ms to the period's
				// total.
				usagePeriodUsage += (command.DataReaderReadDurationInMS + command.ExecutionDurationInMS);
				_usageTimeInMSPerUsagePeriodId[stampedUsagePeriod.UsagePeriodId] = usagePeriodUsage;
				// The last raw message supplies the thread id; this throws if RawMessages is
				// empty, so a command must carry at least one message before it is added.
				_threadIdPerCommandId[command.CommandId] = command.RawMessages.Last().ThreadId;	// last message is always ReadCloseMessage or NonReaderCloseMessage
			}
			if(containingConnection != null)
			{
				_connectionIdPerCommandId[command.CommandId] = containingConnection.ConnectionId;
				_commandIdsPerConnectionId.Add(containingConnection.ConnectionId, command.CommandId);
			}
			if(_enableDataAggregation)
			{
				Aggregate(command);
			}
		}


		/// <summary>
		/// Adds the connection usage period specified to the repository. It will be associated with the current connection.
		/// </summary>
		/// <param name="usagePeriod">The usage period to add to the repository.</param>
		public void AddConnectionUsagePeriod(ConnectionUsagePeriod usagePeriod)
		{
			// The current usage period is replaced even when null is passed, so a null call
			// disconnects later fallback linking in AddCommand and AddTransaction.
			_currentUsagePeriod = usagePeriod;
			if(usagePeriod != null)
			{
				_usagePeriods[usagePeriod.UsagePeriodId] = usagePeriod;
				// The usage period is linked through its own ConnectionId, not through
				// _currentConnection, so it does not depend on the order in which connections and
				// periods arrive.
				_usagePeriodIdsPerConnectionId.Add(usagePeriod.ConnectionId, usagePeriod.UsagePeriodId);
				_connectionIdPerUsagePeriodId[usagePeriod.UsagePeriodId] = usagePeriod.ConnectionId;
				if(_enableDataAggregation)
				{
					Aggregate(usagePeriod);
				}
			}
		}


		/// <summary>
		/// Adds the transaction specified to the repository.
		/// </summary>
		/// <param name="transaction">The transaction to add to the repository.</param>
		public void AddTransaction(Transaction transaction)
		{
			if(transaction == null)
			{
				return;
			}
			// Unlike the other Add methods this uses Add, not the indexer, so adding the same
			// transaction id twice throws instead of replacing the earlier instance.
			_transactions.Add(transaction.TransactionId, transaction);
			// find usageperiod containing the transaction
			var stampedUsagePeriod = _usagePeriods.GetValue(transaction.ContainingUsagePeriodId);
			if(stampedUsagePeriod == null)
			{
				// this should normally not happen as transactions should be part of a usage period when transactions are being added
				// to the repository.
				stampedUsagePeriod = _currentUsagePeriod;
			}
			var containingConnection = _connections.GetValue(stampedUsagePeriod == null ? Guid.Empty : stampedUsagePeriod.ConnectionId);
			if(stampedUsagePeriod != null)
			{
				// for all commands in the current usageperiod, extract the commands which we should link to this transaction and link them.
				var commandsForTransaction = stampedUsagePeriod.GetCommandIdsForTransactionId(transaction.TransactionId);
				if(commandsForTransaction.Any())
				{
					foreach(var commandId in commandsForTransaction)
					{
						_transactionIdPerCommandId[commandId] = transaction.TransactionId;
					}
					_commandIdsPerTransactionId.AddRange(transaction.TransactionId, commandsForTransaction);
				}
				// link the transaction and the usage period containing it
				_transactionIdPerUsagePeriodId.Add(stampedUsagePeriod.UsagePeriodId, transaction.TransactionId);
				// Also uses Add, so a transaction id already linked to a usage period throws here;
				// by this point the transaction itself is already stored in _transactions.
				_usagePeriodIdPerTransactionId.Add(transaction.TransactionId, stampedUsagePeriod.UsagePeriodId);
			}
			if(containingConnection != null)
			{
				_connectionIdPerTransactionId[transaction.TransactionId] = containingConnection.ConnectionId;
			}
		}


		/// <summary>
		/// This method is called from the adapters which for some reason signal a new interval. In that case this adapter has to report to this repository
		/// that a new interval has started. This method removes any connections opened before the specified startTime and then calls the
		/// UpdateInterval() method on all aggregators.
		/// </summary>
		/// <param name="startTimeUtc">The start time.</param>
		public void UpdateInterval(DateTime startTimeUtc)
		{
			// remove all connections which are started (so open) before the startTime. All connections which were open before this moment must also
			// be closed at some point. Add all commands etc. to the list of commands to remove plus all commands/usage periods/transactions in the removed
			// connections.
			foreach(var connectionIdToRemove in _connections.Values.Where(c => c.CreatedOnUtc < startTimeUtc).Select(c => c.ConnectionId).ToList())
			{
				RemoveConnection(connectionIdToRemove);
			}

			// Aggregators are updated after the removals, and this runs whether or not aggregation
			// is enabled, though without aggregation the collection is empty.
			foreach(var aggregator in _aggregatorsPerApplicationId.Values)
			{
				aggregator.UpdateInterval(startTimeUtc);
			}
		}


		/// <summary>
		/// Performs the aggregation tick in all our aggregators.
		/// </summary>
		public void DoAggregateTick()
		{
			foreach(var aggregator in _aggregatorsPerApplicationId.Values)
			{
				aggregator.DoAggregateTick();
			}
		}


		/// <summary>
		/// clears the alerts on all command, connection, usage period and transaction instances in this repository
		/// </summary>
		internal void ResetAlerts()
		{
			foreach(var command in _commands.Values)
			{
				command.ClearAlerts();
			}
			foreach(var connection in _connections.Values)
			{
				connection.ClearAlerts();
			}
			foreach(var usagePeriod in _usagePeriods.Values)
			{
				usagePeriod.ClearAlerts();
			}
			foreach(var transaction in _transactions.Values)
			{
				transaction.ClearAlerts();
			}
		}


		/// <summary>
		/// Gets the minimum date time UTC of all connections added to this repository. If no connections were added yet, it returns
		/// a datetime 60 seconds before UTC now.
		/// </summary>
		/// <returns></returns>
		internal DateTime GetMinimumDateTimeUtc()
		{
			if(!_minimumDateTimeFoundOnConnection.HasValue)
			{
				// With no connections yet the graph gets a 60 second window ending now, paired
				// with UtcNow from GetMaximumDateTimeUtc.
				return DateTime.UtcNow.AddSeconds(-60);
			}
			return _minimumDateTimeFoundOnConnection.Value;
		}


		/// <summary>
		/// Gets the maximum date time UTC of all connections added to this repository. If no connections were added yet, it returns
		/// UTC now.
		/// </summary>
		/// <returns></returns>
		internal DateTime GetMaximumDateTimeUtc()
		{
			if(!_maximumDateTimeFoundOnConnection.HasValue)
			{
				return DateTime.UtcNow;
			}
			return _maximumDateTimeFoundOnConnection.Value;
		}


		#region Class Member Methods
		/// <summary>
		/// Aggregates the data in the command using the aggregators in the
		/// aggregators collection
		/// </summary>
		/// <param name="command">the command to aggregate</param>
		private void Aggregate(Command command)
		{
			// The flag is checked again here so these helpers are harmless if called without
			// aggregation enabled.
			if(!_enableDataAggregation || command == null)
			{
				return;
			}
			GetAggregator(command.ApplicationInstanceId).Aggregate(command);
		}


		/// <summary>
		/// Aggregates the data in the usage period using the aggregators in the
		/// aggregators collection
		/// </summary>
		/// <param name="usagePeriod">the usage period to aggregate</param>
		private void Aggregate(ConnectionUsagePeriod usagePeriod)
		{
			if(!_enableDataAggregation || usagePeriod == null)
			{
				return;
			}
			GetAggregator(usagePeriod.ApplicationInstanceId).Aggregate(usagePeriod);
		}


		/// <summary>
		/// Gets the application aggregator for the applicationId specified. If it doesn't exists, a new one is created and registered
		/// in this repository.
		/// </summary>
		/// <param name="applicationId">The application id.</param>
		/// <returns></returns>
		private RepositoryApplicationAggregator GetAggregator(Guid applicationId)
		{
			// Aggregators are created lazily, one per application instance id, on the first
			// command or usage period of that application.
			var currentAggregator = _aggregatorsPerApplicationId.GetValue(applicationId);
			if(currentAggregator == null)
			{
				currentAggregator = new RepositoryApplicationAggregator(applicationId);
				_aggregatorsPerApplicationId.Add(applicationId, currentAggregator);
			}
			return currentAggregator;
		}
		
		
		
		/// <summary>
		/// Removes the connection specified by id, it's usage periods, commands and transactions from this repository.
		/// </summary>
		/// <param name="connectionId">The connection id.</param>
		private void RemoveConnection(Guid connectionId)
		{
			var connection = _connections.GetValue(connectionId);
			if(connection == null)
			{
				// doesn't exist, we're done.
				return;
			}
			// Removal walks from the connection to its usage periods and from there to their
			// commands and transactions; commands or transactions that were never linked to a
			// usage period stay behind.
			var usagePeriodIdsToRemove = _usagePeriodIdsPerConnectionId.GetValues(connectionId, true);
			// HashSets collapse duplicate ids, e.g. a command registered twice in a period, so
			// each is removed and reported once.
			var childCommandIdsToRemove = new HashSet<Guid>();
			var childTransactionIdsToRemove = new HashSet<Guid>();
			foreach(var usagePeriodIdToRemove in usagePeriodIdsToRemove)
			{
				childCommandIdsToRemove.AddRange(_commandIdsPerUsagePeriodId.GetValues(usagePeriodIdToRemove, true));
				childTransactionIdsToRemove.AddRange(_transactionIdPerUsagePeriodId.GetValues(usagePeriodIdToRemove, true));
				_usagePeriods.Remove(usagePeriodIdToRemove);
				_connectionIdPerUsagePeriodId.Remove(usagePeriodIdToRemove);
				_commandIdsPerUsagePeriodId.Remove(usagePeriodIdToRemove);
				_transactionIdPerUsagePeriodId.Remove(usagePeriodIdToRemove);
				_usageTimeInMSPerUsagePeriodId.Remove(usagePeriodIdToRemove);
			}
			foreach(var childCommandId in childCommandIdsToRemove)
			{
				_commands.Remove(childCommandId);
				_connectionIdPerCommandId.Remove(childCommandId);
				_transactionIdPerCommandId.Remove(childCommandId);
				_usagePeriodIdPerCommandId.Remove(childCommandId);
				_threadIdPerCommandId.Remove(childCommandId);
			}
			foreach(var childTransactionId in childTransactionIdsToRemove)
			{
				_transactions.Remove(childTransactionId);
				_usagePeriodIdPerTransactionId.Remove(childTransactionId);
				_connectionIdPerTransactionId.Remove(childTransactionId);
				_commandIdsPerTransactionId.Remove(childTransactionId);
			}
			// The connection itself is removed last, after all its children, and only then is the
			// removal event raised with the collected ids.
			_connections.Remove(connectionId);
			_commandIdsPerConnectionId.Remove(connectionId);
			_usagePeriodIdsPerConnectionId.Remove(connectionId);
			// The event receives the removed connection instance and the id sets, since by now the
			// children can no longer be looked up in this repository.
			EventDispatcherSingleton.GetInstance().RaiseConnectionRemoved(this, connection, childCommandIdsToRemove, childTransactionIdsToRemove, usagePeriodIdsToRemove);
		}


		/// <summary>
		/// Sorts and wraps the data in the enumerable specified into a list.
		/// </summary>
		/// <param name="toEnumerate">To enumerate.</param>
		/// <param name="sortOnSequenceId">if set to true, the enumerable is sorted on its SequenceId first.</param>
		/// <returns></returns>
		private List<T> SortAndWrapData<T>(IEnumerable<T> toEnumerate, bool sortOnSequenceId) where T : ModelBase
		{
			if(sortOnSequenceId)
			{
				// OrderBy is stable, so items with equal SequenceId keep their dictionary
				// enumeration order.
				toEnumerate = toEnumerate.OrderBy(c => c.SequenceId);
			}
			return toEnumerate.ToList();
		}
		
		

		/// <summary>
		/// Gets all the children T contained by the parent indicated by the guid collection fetched from the multivaluedictionary.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="childToParent">multivaluedictionary which contains a mapping between the parentid and a list of childids.</param>
		/// <param name="parentId">The parent id.</param>
		/// <param name="children">The collection of children to search in.</param>
		/// <param name="sortOnSequenceId">if set to true, the return list will be sorted on SequenceId, ascending.</param>
		/// <returns></returns>
		private List<T> GetAllChildrenContainedByParent<T>(MultiValueDictionary<Guid, Guid> childToParent, Guid parentId, Dictionary<Guid, T> children, bool sortOnSequenceId) where T : ModelBase
		{
			var toReturn = new List<T>();
			T currentChild;
			foreach(var childId in childToParent.GetValues(parentId, true))
			{
				currentChild = children.GetValue(childId);
				// Child ids whose instance was removed or never added are skipped instead of
				// adding nulls.
				if(currentChild != null)
				{
					toReturn.Add(currentChild);
				}
			}
			if(sortOnSequenceId)
			{
				return SortAndWrapData(toReturn, sortOnSequenceId);
			}
			return toReturn;
		}
		#endregion
	}
}
