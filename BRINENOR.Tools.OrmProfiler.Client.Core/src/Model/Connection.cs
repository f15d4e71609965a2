using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
	/// <summary>
	/// Class for containing information about a data element connection created or used in a particular application instance
	/// </summary>
	[Serializable]
	public class Connection : ModelBase
	{
		#region Class Member Declarations
		private readonly Dictionary<Guid, ConnectionUsagePeriod> _connectionUsagePeriods;
		private CallStack _disposeCallStack;
		#endregion
		
		#region Constructors
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="connectionId">the connection Id</param>
		/// <param name="instanceId">the application Instance id the element belongs to</param>
		public Connection(Guid connectionId, Guid instanceId)
			: base(instanceId, ModelElementType.Connection)
		{
			this.ConnectionId = connectionId;
			_connectionUsagePeriods = new Dictionary<Guid, ConnectionUsagePeriod>();
			this.DtcDistributedTransactionId = Guid.Empty;
			this.DtcTransactionId = String.Empty;
		}
		#endregion


		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the id of the connection
		/// </summary>
		public Guid ConnectionId { get; private set; }

		/// <summary>
		/// Gets the number of this connection, the number is unique within an application instance and can be used to represent the connection
		/// </summary>
		public int ConnectionNumber { get; internal set; }

		/// <summary>
		/// Gets a value indicating whether this connection has no usage periods
		/// </summary>
		public bool IsEmpty
		{
			get { return (!_connectionUsagePeriods.Any()); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this connection is disposed
		/// </summary>
		public bool IsDisposed { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this connection is enlisted in a DTC transaction
		/// </summary>
		public bool EnlistedInDtcTransaction { get; set; }

		/// <summary>
		/// Gets or sets the DTC transaction id, if this connection is enlisted in a DTC transaction
		/// </summary>
		public string DtcTransactionId { get; set; }

		/// <summary>
		/// Gets or sets the distributed transaction id of the DTC id. Only valid if EnlistedInDtcTransaction is true
		/// </summary>
		public Guid DtcDistributedTransactionId { get; set; }
		
		/// <summary>
		/// Gets or sets the type of the database.
		/// </summary>
		public DatabaseType TypeOfDatabase { get; set; }

		/// <summary>
		/// Gets or sets the time at which the connection was created or first used. 
		/// </summary>
		/// <remarks>Overridden to parse the creation times of the various usage periods in the likely case while the base value is MinValue</remarks>
		public override DateTime CreatedOnUtc
		{
			get
			{
				var toReturn = base.CreatedOnUtc;
				// MinValue means no creation time was set on the base. The earliest start or end
				// time over all usage periods is used instead, so a connection whose first seen
				// message was an end still gets a time.
				if(toReturn == DateTime.MinValue)
				{
					// get the first value from the times of usage period start and end times.
					var sortedTimes = _connectionUsagePeriods
										.Values.Where(up => up.StartTimeUTC.HasValue).Select(up => up.StartTimeUTC.Value)
										.Union(_connectionUsagePeriods.Values.Where(up => up.EndTimeUTC.HasValue).Select(up => up.EndTimeUTC.Value))
										.OrderBy(v => v)
										.ToList();
					if(sortedTimes.Count > 0)
					{
						return sortedTimes.First();
					}
					// still nothing valid, return 60 seconds earlier than now
					return DateTime.UtcNow.AddSeconds(-60);
				}
				return toReturn;
			}
		}


		/// <summary>
		/// Gets or sets the time at which the connection was closed the last time or when it was first used. 
		/// </summary>
		public DateTime LastClosedOnUtc
		{
			get
			{
				if (_connectionUsagePeriods.Count > 0)
				{
					var sortedTimes = _connectionUsagePeriods.Values.Where(up => up.EndTimeUTC.HasValue)
															 .Select(up => up.EndTimeUTC.Value)
															 .OrderBy(v => v)
															 .ToList();
					if (sortedTimes.Count > 0)
					{
						// The list is sorted ascending, so Last gives the latest end time.
						// With ends at 10:00 and 10:05 this returns 10:05.
						return sortedTimes.Last();
					}
					// still nothing valid, return the creation time
					return this.CreatedOnUtc;
				}
				return this.CreatedOnUtc;
			}
		}
		#endregion


		#region Class Public methods
		/// <summary>
		/// Gets the dispose call trace of the last time the connection is disposed by the CLR/ORM profiled.
		/// </summary>
		/// <returns>The call trace where the ORM explicitily disposed the connection, or an empty
		/// call stack if the connection wasn't disposed.</returns>
		public CallStack GetDisposeCallTrace()
		{
			// Never returns null, so callers don't have to check before walking the frames.
			return _disposeCallStack ?? new CallStack();
		}


		/// <summary>
		/// Gets the element id of the current connection
		/// </summary>
		/// <returns>The id of this connection instance</returns>
		internal override Guid GetElementId()
		{
			return this.ConnectionId;
		}
		#endregion

		
		#region Class Public Methods

		/// <summary>
		/// Removes all connections from the connection list for which the string representation doesn't contain one of the fragments 
		/// specified as parameter
		/// </summary>
		/// <param name="connectionStringFragments">A set of fragments of a connection string, all connections should be kept where the connection
		/// string contains one of the fragments specified.</param>
		internal void FilterByConnectionString(HashSet<string> connectionStringFragments)
		{
			var matchingKeys = new HashSet<Guid>();
			foreach(var fragment in connectionStringFragments)
			{
				// find those with a connection string containing the fragment
				var fragment1 = fragment;
				// The copy in fragment1 gives each lambda its own variable. Matching uses
				// Contains, which is ordinal and case-sensitive, and a period whose
				// ConnectionString is null throws here. An empty fragment set removes every usage
				// period.
				matchingKeys.AddRange(_connectionUsagePeriods.Where(kvp => kvp.Value.ConnectionString.Contains(fragment1)).Select(kvp => kvp.Key).ToHashSet());
			}
			// filter the collection on those which keys are in the matchingKeys collection 
			foreach (var entryToRemove in _connectionUsagePeriods.Where(kvp=>!matchingKeys.Contains(kvp.Key)).Select(kvp=>kvp.Key).ToList())
			{
				_connectionUsagePeriods.Remove(entryToRemove);
			}
		}


		/// <summary>
		/// Removes all connection usage periods which do not have one of query fragments in their executed queries
		/// </summary>
		/// <param name="queryFragments">Contents of the queries to keep</param>
		internal void FilterByQueryText(HashSet<string> queryFragments)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByQueryText(queryFragments); });
		}


		/// <summary>
		/// Removes all connection usage periods which do not have queries executing queries on the object targets
		/// specified
		/// </summary>
		/// <param name="objNames">The names of the objects to match</param>
		internal void FilterByTargetObject(HashSet<string> objNames)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByTrargetObject(objNames); });
		}


		/// <summary>
		/// Removes all connection usage periods which do not have a query (mode) the specified commandtype
		/// </summary>
		/// <param name="commandType">The type to keep</param>
		internal void FilterByCommandType(CommandType commandType)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByCommandType(commandType); });
		}
		

		/// <summary>
		/// Removes all connection usage periods which do not have one of the given command execution types
		/// </summary>
		/// <param name="commandExecutionType">The command execution types to keep</param>
		internal void FilterByCommandExecutionType(HashSet<CommandExecutionType> commandExecutionType)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByCommandExecutionType(commandExecutionType); });
		}


		/// <summary>
		/// Removes all connections which do not have a call trace with at least one of the stack
		/// trace fragments specified.
		/// </summary>
		/// <param name="stackTraceFragments">The fragments which are to be matched.</param>
		internal void FilterByStackTrace(HashSet<string> stackTraceFragments)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByStackTrace(stackTraceFragments); });
		}


		/// <summary>
		/// Removes all connection usage periods which do not have a call trace with one or more frames with the exact filename specified as fileName parameter.
		/// </summary>
		/// <param name="fileName">Name of the file in the call stack frame.</param>
		internal void FilterByStackTraceFileName(string fileName)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByStackTraceFileName(fileName); });
		}


		/// <summary>
		/// Removes all connection usage periods which do not have a call trace with one or more frames with the exact method name specified as methodName parameter.
		/// </summary>
		/// <param name="methodName">Name of the method in the call stack frame.</param>
		internal void FilterByStackTraceMethodName(string methodName)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByStackTraceMethodName(methodName); });
		}


		/// <summary>
		/// Removes all connection usage periods which do not have a call trace with one or more frames with the exact declaring type specified as declaringType parameter.
		/// </summary>
		/// <param name="declaringType">Type of the declaring.</param>
		internal void FilterByStackTraceDeclaringType(string declaringType)
		{
			FilterUsagePeriods(usagePeriod => { usagePeriod.FilterByStackTraceDeclaringType(declaringType); });
		}


		/// <summary>
		/// Processes the message passed in. 
		/// </summary>
		/// <param name="message">The message to process.</param>
		internal void ProcessMessage(ProfilerMessage message)
		{
			var messageType = message.TypeOfMessage;
			// ConnectionOpened is also handled by the switch below, where it falls into the default
			// branch and is routed to its usage period as well. This block only copies
			// connection-wide data first.
			if(messageType == MessageType.ConnectionOpened)
			{
				this.TypeOfDatabase = message.TypeOfDatabase;
				this.SequenceId = message.SequenceId;
			}
			switch(messageType)
			{
				case MessageType.ConnectionDisposed:
					// A Disposed message only marks the connection and keeps the call trace of the
					// latest dispose. It never creates a usage period.
					this.IsDisposed = true;
					_disposeCallStack = message.CallTrace;
					AddRawMessage(message);
					// Change events are raised only when detailed change messages are enabled. The
					// other handlers check the same flag.
					if(this.PostDetailedChangeMessages)
					{
						EventDispatcherSingleton.GetInstance().RaiseConnectionChanged(this);
					}
					break;
				case MessageType.ConnectionEnlistedInDtcTransaction:
					HandleConnectionEnlistedInDtcTransactionMessage(message);
					break;
				default:
					// only the usage period related message types are processed further
					if((messageType > 0) && (messageType < MessageType.ConnectionEnlistedInDtcTransaction))
					{
						// process by usage period. Depending on the message, the usage period might not be available yet. The
						// call will find the usage period or will create a new one for it.
						AddUsagePeriod(message).ProcessMessage(message);
					}
					break;
			}
		}
		#endregion
		
		#region Class Overriden Methods
		/// <summary>
		/// Visitor method to allow visitors to operate on the entire object model
		/// </summary>
		/// <param name="visitor">the visitor to accept</param>
		protected internal override void Visit(VisitorBase visitor)
		{
			if(visitor == null)
			{
				return;
			}
			// Only usage periods are passed to the visitor. The connection itself is not handled
			// here, and a null visitor is a no-op.
			foreach(var usagePeriodEntry in _connectionUsagePeriods.Values)
			{
				visitor.Handle(usagePeriodEntry);
			}
		}
		#endregion
		
		#region Class Private Methods
		/// <summary>
		/// Handles the ConnectionEnlistedInDtcTransaction message by setting required properties in this object instance.
		/// </summary>
		/// <param name="message">The message.</param>
		private void HandleConnectionEnlistedInDtcTransactionMessage(ProfilerMessage message)
		{
			var downcastedMessage = message as ConnectionEnlistedInDtcTransactionMessage;
			// A message whose type says DTC enlistment but whose object is not the matching class
			// is ignored. No state is changed and no raw message is stored.
			if(downcastedMessage == null)
			{
				return;
			}
			this.EnlistedInDtcTransaction = true;
			this.DtcTransactionId = downcastedMessage.DtcTransactionId;
			this.DtcDistributedTransactionId = downcastedMessage.DistributedId;
			AddRawMessage(message);

			if(this.PostDetailedChangeMessages)
			{
				EventDispatcherSingleton.GetInstance().RaiseConnectionChanged(this);
			}
		}


		/// <summary>
		/// Finds the ConnectionUsagePeriod message belongs to, and if it doesn't exist, it will create one.
		/// </summary>
		/// <param name="message">The message in question</param>
		/// <returns>The ConnectionUsagePeriod instance which will process the message</returns>
		private ConnectionUsagePeriod AddUsagePeriod(ProfilerMessage message)
		{
			// Usage periods are created lazily on the first message that carries their id,
			// whatever that message type is. This is why CreatedOnUtc falls back to end times too.
			var toReturn = _connectionUsagePeriods.GetValue(message.ConnectionUsagePeriodId);
			if(toReturn == null)
			{
				// create a new one
				toReturn = new ConnectionUsagePeriod(message.ConnectionId, message.ConnectionUsagePeriodId, message.ApplicationInstanceId) { PostDetailedChangeMessages = this.PostDetailedChangeMessages };
				_connectionUsagePeriods.Add(toReturn.UsagePeriodId, toReturn);
				if(this.PostDetailedChangeMessages)
				{
					EventDispatcherSingleton.GetInstance().RaiseConnectionUsagePeriodAdded(this, toReturn);
				}
			}
			return toReturn;
		}


		/// <summary>
		/// Removes the connection usage periods specified from the connection usage period list
		/// </summary>
		/// <param name="usagePeriodIds">The IDs of the usage periods to remove</param>
		private void RemoveConnectionUsagePeriods(HashSet<Guid> usagePeriodIds)
		{
			foreach(var connectionUsagePeriodEntry in usagePeriodIds)
			{
				_connectionUsagePeriods.Remove(connectionUsagePeriodEntry);
			}
		}


		/// <summary>
		/// Executes the specified filter action for each current usage period in the _connectionUsagePeriods list. If the result of the filter action
		/// results in an empty usage period, the usage period is removed. A copy of the usage period list is kept to make it possible to foreach over
		/// the usage periods
		/// </summary>
		/// <param name="filterAction">action to filter the usage periods</param>
		private void FilterUsagePeriods(Action<ConnectionUsagePeriod> filterAction)
		{
			var usagePeriodsToRemove = new HashSet<Guid>();
			// Iterates a snapshot of the values. Ids of periods left empty by the filter are
			// collected and removed only after the loop, since removing during enumeration would
			// throw.
			foreach(var usagePeriodEntry in _connectionUsagePeriods.Values.ToList())
			{
				filterAction.Invoke(usagePeriodEntry);
				if (usagePeriodEntry.IsEmpty)
				{
					usagePeriodsToRemove.Add(usagePeriodEntry.UsagePeriodId);
				}
			}
			RemoveConnectionUsagePeriods(usagePeriodsToRemove);
		}
		#endregion
	}
}
