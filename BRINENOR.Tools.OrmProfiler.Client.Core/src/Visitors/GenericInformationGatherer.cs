using System;
using System.Collections.Generic;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Visitors
{
	/// <summary>
	/// Class which gathers all the model elements in it's dataMap member, which should be filled using the Visit() method
	/// </summary>
	public class GenericInformationGatherer : VisitorBase, IRepositoryDataMap, IActivityDataProvider
	{
		#region Class Member Declarations
		/// <summary>
		/// IRepositoryDataMap instance with all visited contained information.
		/// </summary>
		private RepositoryDataMap _dataMap;

		/// <summary>
		/// ApplicationInstances which are visited. Because the DataMap doesn't store ApplicationInstance objects, we'll do this here.
		/// </summary>
		private Dictionary<Guid, ApplicationInstance> _applicationInstances;

		/// <summary>
		/// Keyed on SequenceId so the values come out in ascending sequence order and each sequence
		/// id is kept once.
		/// </summary>
		private SortedList<Int64, LowLevelActionElement> _lowLevelElementsBySequenceId;
		#endregion
		
		/// <summary>
		/// CTor
		/// </summary>
		public GenericInformationGatherer()
		{
			// The RepositoryDataMap constructor argument is passed as true here; its meaning lives
			// in RepositoryDataMap.
			_dataMap = new RepositoryDataMap(true);
			_applicationInstances = new Dictionary<Guid, ApplicationInstance>();
			_lowLevelElementsBySequenceId = new SortedList<Int64, LowLevelActionElement>();
		}


		/// <summary>
		/// Returns all connectionUsagePeriods in the data map, either sorted on SequenceId or ConnectionNumber
		/// </summary>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of connection usage periods, sorted to the criterium specified</returns>
		public List<ConnectionUsagePeriod> GetAllUsagePeriods(bool sortOnSequenceId)
		{
			return _dataMap.GetAllUsagePeriods(sortOnSequenceId);
		}


		/// <summary>
		/// Returns all commands
		/// </summary>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of commands, sorted to the criterium specified</returns>
		public List<Command> GetAllCommands(bool sortOnSequenceId)
		{
			return _dataMap.GetAllCommands(sortOnSequenceId);
		}


		/// <summary>
		/// Returns all transactions
		/// </summary>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of transactions, sorted to the criterium specified</returns>
		public List<Transaction> GetAllTransactions(bool sortOnSequenceId)
		{
			return _dataMap.GetAllTransactions(sortOnSequenceId);
		}


		/// <summary>
		/// Returns all connections in the data map, either sorted on SequenceId or ConnectionNumber
		/// </summary>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of connections, sorted to the criterium specified</returns>
		public List<Connection> GetAllConnections(bool sortOnSequenceId)
		{
			return _dataMap.GetAllConnections(sortOnSequenceId);
		}


		/// <summary>
		/// Returns all usage periods for the connection passed in, either sorted on SequenceId or ConnectionNumber
		/// </summary>
		/// <param name="connection">Connection to fetch the operations for</param>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of commands, sorted to the criterium specified</returns>
		public List<ConnectionUsagePeriod> GetAllUsagePeriodsForConnection(Connection connection, bool sortOnSequenceId)
		{
			return _dataMap.GetAllUsagePeriodsForConnection(connection, sortOnSequenceId);
		}


		/// <summary>
		/// Returns all commands for the usage period passed in, either sorted on SequenceId or ConnectionNumber
		/// </summary>
		/// <param name="usagePeriod">Usage period to fetch the operations for</param>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of commands, sorted to the criterium specified</returns>
		public List<Command> GetAllCommandsForUsagePeriod(ConnectionUsagePeriod usagePeriod, bool sortOnSequenceId)
		{
			return _dataMap.GetAllCommandsForUsagePeriod(usagePeriod, sortOnSequenceId);
		}


		/// <summary>
		/// Returns all commands for the transaction passed in, either sorted on SequenceId or ConnectionNumber
		/// </summary>
		/// <param name="transaction">Transaction to fetch the operations for</param>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of commands, sorted to the criterium specified</returns>
		public List<Command> GetAllCommandsForTransaction(Transaction transaction, bool sortOnSequenceId)
		{
			return _dataMap.GetAllCommandsForTransaction(transaction, sortOnSequenceId);
		}


		/// <summary>
		/// Returns all transactions for the usage period passed in, either sorted on SequenceId or ConnectionNumber
		/// </summary>
		/// <param name="usagePeriod">Usage period to fetch the transactions for</param>
		/// <param name="sortOnSequenceId">if true, sort on SequenceId, otherwise sort on usage of use.</param>
		/// <returns>list of transactions, sorted to the criterium specified</returns>
		public List<Transaction> GetAllTransactionsForUsagePeriod(ConnectionUsagePeriod usagePeriod, bool sortOnSequenceId)
		{
			return _dataMap.GetAllTransactionsForUsagePeriod(usagePeriod, sortOnSequenceId);
		}


		/// <summary>
		/// Gets the usage time (in ms) of the usage period with the id passed in
		/// </summary>
		/// <param name="usagePeriodId">usage period id to fetch the time for</param>
		/// <returns>the time in ms, or 0 if usage period wasn't found.</returns>
		public double GetUsagePeriodUsageTimeInMS(Guid usagePeriodId)
		{
			return _dataMap.GetUsagePeriodUsageTimeInMS(usagePeriodId);
		}


		/// <summary>
		/// Returns the Thread id of the thread which executed the command with id passed in.
		/// </summary>
		/// <param name="commandId">Command's id</param>
		/// <returns>thread id</returns>
		public int GetCommandThreadId(Guid commandId)
		{
			return _dataMap.GetCommandThreadId(commandId);
		}


		/// <summary>
		/// Gets the connection for the command passed in.
		/// </summary>
		/// <param name="command">Command to fetch connection for.</param>
		/// <returns>the connection instance for the passed in command, or null if not found.</returns>
		public Connection GetConnection(Command command)
		{
			return _dataMap.GetConnection(command);
		}


		/// <summary>
		/// Gets the connection for the usage period passed in.
		/// </summary>
		/// <param name="usagePeriod">usage period to fetch connection for.</param>
		/// <returns>the connection instance for the passed in usage period, or null if not found.</returns>
		public Connection GetConnection(ConnectionUsagePeriod usagePeriod)
		{
			return _dataMap.GetConnection(usagePeriod);
		}


		/// <summary>
		/// Returns the connection for the transaction passed in
		/// </summary>
		/// <param name="transaction">transaction to fetch connection for</param>
		/// <returns>the connection instance for the passed in transaction, or null if not found.</returns>
		public Connection GetConnection(Transaction transaction)
		{
			return _dataMap.GetConnection(transaction);
		}


		/// <summary>
		/// Returns the connection with the id passed in
		/// </summary>
		/// <param name="connectionId">The connection id.</param>
		/// <returns>the connection with the id passed in, or null if not found</returns>
		public Connection GetConnection(Guid connectionId)
		{
			return _dataMap.GetConnection(connectionId);
		}


		/// <summary>
		/// Returns the command with the id passed in
		/// </summary>
		/// <param name="commandId">The command id.</param>
		/// <returns>the command with the id passed in, or null if not found</returns>
		public Command GetCommand(Guid commandId)
		{
			return _dataMap.GetCommand(commandId);
		}


		/// <summary>
		/// Returns the transaction with the id passed in
		/// </summary>
		/// <param name="transactionId">The transaction id.</param>
		/// <returns>the transaction with the id passed in, or null if not found</returns>
		public Transaction GetTransaction(Guid transactionId)
		{
			return _dataMap.GetTransaction(transactionId);
		}


		/// <summary>
		/// Returns the transaction wherein the command with the passed in id executed. If the command didn't execute within a transaction, null is returned
		/// </summary>
		/// <param name="command">Command to fetch transaction for</param>
		/// <returns>the transaction in which the command was executed, or null if the command wasn't executed in a transaction</returns>
		public Transaction GetTransaction(Command command)
		{
			return _dataMap.GetTransaction(command);
		}


		/// <summary>
		/// Returns the usage period with the id passed in
		/// </summary>
		/// <param name="usagePeriodId">The usage period id.</param>
		/// <returns>the usage period with the id passed in, or null if not found</returns>
		public ConnectionUsagePeriod GetUsagePeriod(Guid usagePeriodId)
		{
			return _dataMap.GetUsagePeriod(usagePeriodId);
		}


		/// <summary>
		/// Returns the usage period wherein the command with the passed in id executed
		/// </summary>
		/// <param name="command">Command to fetch connection usage period for</param>
		/// <returns>the usage period in which the command was executed, or null if the command wasn't executed in a usage period</returns>
		public ConnectionUsagePeriod GetUsagePeriod(Command command)
		{
			return _dataMap.GetUsagePeriod(command);
		}


		/// <summary>
		/// Returns the usage period wherein the transaction with the passed in id executed. 
		/// </summary>
		/// <param name="transaction">transaction to fetch usage period for</param>
		/// <returns>the usage period in which the transaction was executed, or null if the transaction wasn't executed in a usage period</returns>
		public ConnectionUsagePeriod GetUsagePeriod(Transaction transaction)
		{
			return _dataMap.GetUsagePeriod(transaction);
		}


		/// <summary>
		/// Updates the interval of the map, therefore having effect on all queries on this data map instance, which are used to look up elements 
		/// in the timeframe specified
		/// </summary>
		/// <param name="startTimeUtc">The new start time.</param>
		public void UpdateInterval(DateTime startTimeUtc)
		{
			_dataMap.UpdateInterval(startTimeUtc);
		}
		
	
		/// <summary>
		/// Does an aggregate tick on the map
		/// </summary>
		public void DoAggregateTick()
		{
			_dataMap.DoAggregateTick();
		}


		/// <summary>
		/// Returns all application aggregators currently in the repository
		/// </summary>
		/// <returns>A list of all IRepositoryApplicationAggregator instances currently in the repository.</returns>
		public List<RepositoryApplicationAggregator> GetAllAggregators()
		{
			return _dataMap.GetAllAggregators();
		}


		/// <summary>
		/// Gets the minimum date time LTZ, this is the smallest date time element in the data map
		/// </summary>
		/// <returns>minimum date time element in the map, or DateTime.MinValue if the map was empty.</returns>
		public DateTime GetMinimumDateTimeLTZ()
		{
			// The map works in UTC; only this accessor converts to local time. A DateTime.MinValue
			// from an empty map stays at its minimum on conversion.
			return _dataMap.GetMinimumDateTimeUtc().ToLocalTime();
		}


		/// <summary>
		/// Gets the maximum date time LTZ, this is the largest date time element in the data map
		/// </summary>
		/// <returns>maximum date time element in the map, or DateTime.MinValue if the map was empty.</returns>
		public DateTime GetMaximumDateTimeLTZ()
		{
			return _dataMap.GetMaximumDateTimeUtc().ToLocalTime();
		}


		/// <summary>
		/// Gets the application instance represented by the id.
		/// </summary>
		/// <param name="applicationId">The application id.</param>
		/// <returns>Application instance with the guid passed in, or null</returns>
		public ApplicationInstance GetApplicationInstance(Guid applicationId)
		{
			// Returns null when no application instance with this id has been visited.
			return _applicationInstances.GetValue(applicationId);
		}


		internal void ResetAlerts()
		{
			_dataMap.ResetAlerts();
		}


		/// <summary>
		/// Handles the application instance passed in. Here we dump it in a special dictionary.
		/// </summary>
		/// <param name="application">The application.</param>
		protected override void HandleApplicationInstance(ApplicationInstance application)
		{
			if(application != null)
			{
				// we do a difference in what we gather, because applications aren't put in the datamap, only connections, etc.
				// which make the applications datamap rather complicated as application data arrives late, and applications
				// aren't related schematically.
				_applicationInstances[application.ApplicationInstanceId] = application;
			}

			// go down the hierarchy
			base.HandleApplicationInstance(application);
		}


		/// <summary>
		/// Handles the connection passed in.
		/// </summary>
		/// <param name="connection">The connection.</param>
		protected override void HandleConnection(Connection connection)
		{
			// put it in the map
			_dataMap.AddConnection(connection);

			// Runs after AddConnection so lookups in ProduceLowLevelElements can find this
			// connection; the children are visited only after that.
			this.ProduceLowLevelElements(connection);
			// go down the hierarchy
			base.HandleConnection(connection);
		}


		/// <summary>
		/// Handles the command passed in.
		/// </summary>
		/// <param name="command">The command.</param>
		protected override void HandleCommand(Command command)
		{
			// put it in the map
			_dataMap.AddCommand(command);

			// Runs after the command is in the map and before its children are visited.
			this.ProduceLowLevelElements(command);
			// go down the hierarchy
			base.HandleCommand(command);
		}


		/// <summary>
		/// Handles the connection usage period passed in.
		/// </summary>
		/// <param name="usagePeriod">The usage period.</param>
		protected override void HandleConnectionUsagePeriod(ConnectionUsagePeriod usagePeriod)
		{
			// put it in the map
			_dataMap.AddConnectionUsagePeriod(usagePeriod);

			// Runs after the usage period is in the map and before its children are visited.
			this.ProduceLowLevelElements(usagePeriod);
			// go down the hierarchy
			base.HandleConnectionUsagePeriod(usagePeriod);
		}


		/// <summary>
		/// Handles the transaction passed in.
		/// </summary>
		/// <param name="transaction">The transaction.</param>
		protected override void HandleTransaction(Transaction transaction)
		{
			// put it in the map
			_dataMap.AddTransaction(transaction);

			// Runs after the transaction is in the map and before its children are visited.
			this.ProduceLowLevelElements(transaction);
			// go down the hierarchy
			base.HandleTransaction(transaction);
		}



		/// <summary>
		/// Converts the element's raw messages into low level elements, tagging each with the
		/// connection number of its related connection.
		/// </summary>
		private void ProduceLowLevelElements(ModelBase modelElement)
		{
			if(modelElement == null)
			{
				return;
			}
			var raw = modelElement.GetUsableRawMessagesAsLowLevelElements();
			foreach(var element in raw)
			{
				// The same raw message can be reached from several model elements, so only the
				// first occurrence of a sequence id is kept.
				if(_lowLevelElementsBySequenceId.ContainsKey(element.SequenceId))
				{
					continue;
				}
				// If the connection is not in the map yet, the element gets connection number -1
				// and keeps it, since duplicates are skipped later.
				var conn = _dataMap.GetConnection(element.RelatedConnectionId);
				_lowLevelElementsBySequenceId.Add(element.SequenceId, 
												  new LowLevelActionElement(element)
																	{
																		ConnectionNumber = conn == null ? -1 : conn.ConnectionNumber
																	});
			}
		}

		#region IRepositoryDataMap Members
		/// <summary>
		/// Returns the RepositoryDataMap instance used by the client to store most of the profiling results.
		/// </summary>
		public IRepositoryDataMap DataMap
		{
			get { return _dataMap; }
		}

		#endregion

		#region IActivityDataProvider Members
		/// <summary>
		/// Returns low level elements ordered ascended on sequenceid.
		/// </summary>
		public IList<LowLevelActionElement> LowLevelElements
		{
			get
			{
				// This is a live view over the sorted list, so later visits show up in it; it is
				// in ascending SequenceId order.
				return _lowLevelElementsBySequenceId.Values;
			}
		}
		#endregion
	}
}
