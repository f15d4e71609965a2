using System;
using System.Collections.Generic;
using System.Linq;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
	/// <summary>
	/// Represents an Application Instance which is profilable, so with an active profilable.dll
	/// loaded.
	/// </summary>
	[Serializable]
	public class ApplicationInstance : ModelBase
	{
		#region Private members
		/// <summary>
		/// Keyed by connection id; each connection appears at most once, as AddConnection only adds
		/// unknown ids.
		/// </summary>
		private Dictionary<Guid, Connection> _connections;
		/// <summary>
		/// Only ever counts up, so connection numbers stay unique within this instance even after
		/// connections are removed.
		/// </summary>
		private int _connectionNumberCounter;
		#endregion

		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationInstance"/> class.
		/// </summary>
		/// <param name="instanceId">The instance id.</param>
		/// <param name="applicationName">Name of the application.</param>
		public ApplicationInstance(Guid instanceId, string applicationName) : base(instanceId, ModelElementType.ApplicationInstance)
		{
			ApplicationName = applicationName;
			_connections = new Dictionary<Guid, Connection>();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Processes the passed in message and will add receiving connection, commands 
		/// etc.
		/// </summary>
		/// <param name="message">The message.</param>
		public void ProcessMessage(ProfilerMessage message)
		{
			// Message types not listed are ignored by the application instance.
			switch(message.TypeOfMessage)
			{
				case MessageType.CommandExecutionEnded: 
				case MessageType.CommandExecutionStarted:
				case MessageType.ConnectionClosed:
				case MessageType.ConnectionOpened: 
				case MessageType.ConnectionDisposed: 
				case MessageType.DataReaderReadEnded:
				case MessageType.DataReaderReadStarted:
				case MessageType.ExceptionCaught:
				case MessageType.TransactionEnded: 
				case MessageType.ConnectionEnlistedInDtcTransaction: 
				case MessageType.TransactionStarted: 
					// A connection is created on the first message naming it, so messages for an
					// unknown connection still get recorded.
					Connection connection = AddConnection(message);	// ensure the connection is known
					connection.ProcessMessage(message);
					break;
			}
		}
		
		/// <summary>
		/// Updates the interval to remove all messages older than the passed in startIntervalUtc value
		/// </summary>
		/// <param name="startIntervalUtc">The start interval as a UTC DateTime value, all model elements older than this
		/// value will be removed.</param>
		internal void UpdateInterval(DateTime startIntervalUtc)
		{
			// first find all connection ids of connections older than the startinterval. Then remove these connections.
			// this is done in 2 steps to avoid a collection modified exception.
			var connectionIdsToRemove = (from kvp in _connections
										 where kvp.Value.CreatedOnUtc < startIntervalUtc
										 select kvp.Key).ToList();
			foreach(var connectionIdToRemove in connectionIdsToRemove)
			{
				_connections.Remove(connectionIdToRemove);
			}
		}

		/// <summary>
		/// Clones the current element, makes a deep clone excluding any data which falls outside the passed in
		/// period, i.e. connections / commands / transactions outside the start and stop marker.
		/// </summary>
		/// <param name="recordingStartMarkerUtc">The recording start marker UTC.</param>
		/// <param name="recordingStopMarkerUtc">The recording stop marker UTC.</param>
		/// <returns></returns>
		internal ApplicationInstance Clone(DateTime recordingStartMarkerUtc, DateTime recordingStopMarkerUtc)
		{
			// MemberwiseClone copies fields shallowly, so the dictionary is replaced below to keep
			// the clone's filtering from touching this instance; the Connection objects themselves
			// are shared.
			ApplicationInstance clone = (this.MemberwiseClone() as ApplicationInstance);
			// Both markers are inclusive; a connection created exactly on the start or stop marker
			// is kept.
			clone._connections = (from kvp in _connections
								  where kvp.Value.CreatedOnUtc <= recordingStopMarkerUtc &&
										kvp.Value.CreatedOnUtc >= recordingStartMarkerUtc
								  select kvp.Value).ToDictionary(v => v.ConnectionId); 
			
			return clone;
		}

		/// <summary>
		/// Filters the connections based on the passed in collection of database types
		/// </summary>
		/// <param name="dbTypes">The db types to filter for.</param>
		internal void FilterConnectionsByDBType(HashSet<DatabaseType> dbTypes)
		{
			// first find all connection ids of connections which are not in the filter list by db type. 
			// Then remove these connections in 2 steps to avoid a collection modified exception.
			var connectionIdsToRemove = (from kvp in _connections
										 where !dbTypes.Contains(kvp.Value.TypeOfDatabase)
										 select kvp.Key).ToList();
			foreach(var connectionIdToRemove in connectionIdsToRemove)
			{
				_connections.Remove(connectionIdToRemove);
			}
		}
		
		/// <summary>
		/// Filters the connections using the passed in filter action. The filter action is applied to all
		/// connections in the current application instance. Connections which are empty afterwards are removed.
		/// </summary>
		/// <param name="filterAction">The filter action.</param>
		internal void FilterConnections(Action<Connection> filterAction)
		{
			HashSet<Guid> connectionIdsToRemove = new HashSet<Guid>();
			// Connections are visited in sequence order so the filter action sees them in the
			// order they were recorded.
			foreach(Connection connection in _connections.Values.OrderBy(c=>c.SequenceId))
			{
				// apply the filter action on connection
				filterAction(connection);
				// Removal is deferred until after the loop, since removing during enumeration
				// would throw.
				if(connection.IsEmpty)
				{
					connectionIdsToRemove.Add(connection.ConnectionId);
				}
			}
			RemoveConnections(connectionIdsToRemove);
		}


		/// <summary>
		/// Visits the current ModelBase element with the passed in visitor. 
		/// </summary>
		/// <param name="visitor">The visitor which has to visit the current object</param>
		internal protected override void Visit(VisitorBase visitor)
		{
			if(visitor != null)
			{
				foreach(Connection connection in _connections.Values)
				{
					visitor.Handle(connection);
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Adds the connection to the connections collection if it doesn't exist yet.
		/// </summary>
		/// <param name="message">The message.</param>
		private Connection AddConnection(ProfilerMessage message)
		{
			Connection toReturn = _connections.GetValue(message.ConnectionId);
			if(toReturn == null)
			{
				// The new connection inherits the change-message setting so it raises events the
				// same way as its owner.
				toReturn = new Connection(message.ConnectionId, message.ApplicationInstanceId) {PostDetailedChangeMessages = this.PostDetailedChangeMessages};
				// add the number. The number helps to find info in the log faster. 
				_connectionNumberCounter++;
				toReturn.ConnectionNumber = _connectionNumberCounter;
				_connections.Add(toReturn.ConnectionId, toReturn);
				if(PostDetailedChangeMessages)
				{
					EventDispatcherSingleton.GetInstance().RaiseConnectionAdded(this, toReturn);
				}
			}
			return toReturn;
		}
		
		/// <summary>
		/// Removes the connections with the Guids passed in from the connections list.
		/// </summary>
		/// <param name="connectionIds">The connection ids.</param>
		private void RemoveConnections(IEnumerable<Guid> connectionIds)
		{
			foreach(var connectionId in connectionIds)
			{
				_connections.Remove(connectionId);
			}
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets the name of the application.
		/// </summary>
		public string ApplicationName { get; private set; }
		
		/// <summary>
		/// Gets the connections.
		/// </summary>
		/// <value>The connections.</value>
		public List<Connection> Connections
		{
			get
			{
				// Returns a copy, so callers cannot change the connection dictionary through it.
				return this._connections.Values.ToList();
			}
		}
		#endregion
	}
}
