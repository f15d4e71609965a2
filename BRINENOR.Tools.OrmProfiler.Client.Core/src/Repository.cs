using System;
using System.Collections.Generic;
using System.Linq;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Class which is the repository for all applications added to it.
	/// </summary>
	[Serializable]
	public class Repository
	{
		#region Class Member Declarations
		/// <summary>
		/// Keyed by ApplicationInstanceId. When grouping by name is on, that id is the first id
		/// seen for the name, so one entry can hold messages from several processes.
		/// </summary>
		private Dictionary<Guid, ApplicationInstance> _connectedApplicationInstances;
		/// <summary>
		/// Not serialized, so after deserialization both flags are false: no detailed change
		/// messages are posted and the first AddMessage raises the receiving-data event again.
		/// </summary>
		[NonSerialized] private bool _postDetailedChangeMessages, _reportedReceivingData;
		[NonSerialized] private bool _groupApplicationIdsByName;
		/// <summary>
		/// Created lazily in RemapApplicationId and not serialized, so a deserialized repository
		/// rebuilds the name-to-id map from the messages that arrive after it.
		/// </summary>
		[NonSerialized]private Dictionary<string, Guid> _applicationIdPerName;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		internal Repository()
			: this(false, false)
		{
		}


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="groupApplicationIdsByName">When set to true, the process message RemapApplicationId method will
		/// be called so ApplicationIds are changed to the first encountered ApplicationId with the same ApplicationName.
		/// This has impact on the model presented to the called, but will make sure all models with the same name present
		/// will be grouped as one application.</param>
		/// <param name="postDetailedChangeMessages">If this is set to true, the repository will post detailed change messages,
		/// like which ApplicationInstance instances have been added. This is not needed unless you're
		/// directly working with all messages which come into the repository. For standard use, this is not needed. A coarse 
		/// grained notification is raised when data is received for the first time.</param>
		internal Repository(bool groupApplicationIdsByName, bool postDetailedChangeMessages)
		{
			_groupApplicationIdsByName = groupApplicationIdsByName;
			_connectedApplicationInstances = new Dictionary<Guid, ApplicationInstance>();
			_postDetailedChangeMessages = postDetailedChangeMessages;
		}


		/// <summary>
		/// Returns the application instance object needed for the applicationId passed in. If there is no such entry, null is returned.
		/// </summary>
		/// <param name="applicationId">The application id.</param>
		/// <returns>Requested application instance or null</returns>
		public ApplicationInstance GetApplicationInstance(Guid applicationId)
		{
			return _connectedApplicationInstances.GetValue(applicationId);
		}


		/// <summary>
		/// Adds the message passed in to the repository.
		/// </summary>
		/// <param name="message">The message to add</param>
		public void AddMessage(ProfilerMessage message)
		{
			// A null message is dropped silently, so it creates no instance and raises no event.
			if(message == null)
			{
				return;
			}

			if(_groupApplicationIdsByName)
			{
				// This must run before AddApplicationInstance, because it rewrites
				// message.ApplicationInstanceId and that id picks the instance the message is
				// stored under.
				RemapApplicationId(message);
			}

			// make sure application name & instance guid are known.
			ApplicationInstance instance = AddApplicationInstance(message.ApplicationName, message.ApplicationInstanceId);
			// ProcessMessage receives the message after any remapping, so it sees the grouped id
			// and not the id the sending process used.
			instance.ProcessMessage(message);

			// trigger the data changed type event if we haven't reported this before.
			if(!_reportedReceivingData)
			{
				// This is raised once per repository lifetime, on the first accepted message only,
				// which gives the coarse-grained notification described in the constructor.
				EventDispatcherSingleton.GetInstance().RaiseReceivingData(this);
				_reportedReceivingData = true;
			}
		}


		/// <summary>
		/// Filters the incoming data on the application names passed in. The Filtering is performed on the ApplicationInstance objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="applicationNames">The application names.</param>
		public void FilterByApplicationName(HashSet<string> applicationNames)
		{
			// The keys are copied with ToList first because removing from the dictionary while it
			// is being enumerated would throw. Names are compared ignoring case. An empty set
			// removes every instance, and a null set throws.
			foreach(Guid id in _connectedApplicationInstances.Where(kvp => !applicationNames.Contains(kvp.Value.ApplicationName, StringComparer.InvariantCultureIgnoreCase)).Select(kvp => kvp.Key).ToList())
			{
				_connectedApplicationInstances.Remove(id);
			}
		}


		/// <summary>
		/// Filters the incoming data on the database types passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="dbTypes">The database types to show</param>
		public void FilterByDBType(HashSet<DatabaseType> dbTypes)
		{
			// Unlike the other filters, this filters whole connections through the instance rather
			// than through a per-connection action.
			foreach(ApplicationInstance instance in _connectedApplicationInstances.Values)
			{
				instance.FilterConnectionsByDBType(dbTypes);
			}
		}


		/// <summary>
		/// Filters the incoming data on the connectionstrings passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="connectionStringFragments">The connectionstring fragments</param>
		public void FilterByConnectionString(HashSet<string> connectionStringFragments)
		{
			FilterConnections(connection => connection.FilterByConnectionString(connectionStringFragments));
		}



		/// <summary>
		/// Filters the incoming data by the query text fragments passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="queryFragments">The query fragments.</param>
		public void FilterByQueryText(HashSet<string> queryFragments)
		{
			FilterConnections(connection => connection.FilterByQueryText(queryFragments));
		}


		/// <summary>
		/// Filters the incoming data on the target database object names passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="objNames">The obj names.</param>
		public void FilterByTargetDatabaseObject(HashSet<string> objNames)
		{
			FilterConnections(connection => connection.FilterByTargetObject(objNames));
		}


		/// <summary>
		/// Filters the incoming data on the command type passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		public void FilterByCommandType(System.Data.CommandType commandType)
		{
			FilterConnections(connection => connection.FilterByCommandType(commandType));
		}


		/// <summary>
		/// Filters the incoming data on the command execution type passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="commandExecutionTypes">The command execution types</param>
		public void FilterByCommandExecutionType(HashSet<CommandExecutionType> commandExecutionTypes)
		{
			FilterConnections(connection => connection.FilterByCommandExecutionType(commandExecutionTypes));
		}


		/// <summary>
		/// Filters the incoming data on the stacktrace texts passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="stackTraceFragments">The stack trace fragments.</param>
		public void FilterByStackTrace(HashSet<string> stackTraceFragments)
		{
			FilterConnections(connection => connection.FilterByStackTrace(stackTraceFragments));
		}


		/// <summary>
		/// Filters the incoming data on the stacktrace item's filename passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="fileName">The name of the file.</param>
		public void FilterByStackTraceFileName(string fileName)
		{
			FilterConnections(connection => connection.FilterByStackTraceFileName(fileName));
		}


		/// <summary>
		/// Filters the incoming data on the stacktrace item's method name passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		public void FilterByStackTraceMethodName(string methodName)
		{
			FilterConnections(connection => connection.FilterByStackTraceMethodName(methodName));
		}


		/// <summary>
		/// Filters the incoming data on the StackTrace Item's declaring type name passed in. The Filtering is performed on the Connection objects and underlying data within the repository. Due to
		/// the object relationships in place within the ModelObjects in the repository, no additional filtering is required.
		/// </summary>
		/// <param name="declaringType">Type of the declaring.</param>
		public void FilterByStackTraceDeclaringType(string declaringType)
		{
			FilterConnections(connection => connection.FilterByStackTraceDeclaringType(declaringType));
		}


		/// <summary>
		/// Updates the repository to represent the timeframe specified. All data before it is thrown out of the repository.
		/// </summary>
		/// <param name="startIntervalUtc">The start interval utc.</param>
		internal void UpdateInterval(DateTime startIntervalUtc)
		{
			// Each instance trims its own data. The repository keeps its instances even when they
			// end up with nothing in them.
			foreach(ApplicationInstance instance in _connectedApplicationInstances.Values)
			{
				instance.UpdateInterval(startIntervalUtc);
			}
		}


		/// <summary>
		/// Copies all data which falls into the interval passed in into a new repository object and returns it.
		/// </summary>
		/// <param name="recordingStartMarkerUtc">The recording start marker UTC.</param>
		/// <param name="recordingStopMarkerUtc">The recording stop marker UTC.</param>
		/// <returns>A deep copy of all data in the recording interval passed in</returns>
		internal Repository CopyDataInIntervalToNewRepository(DateTime recordingStartMarkerUtc, DateTime recordingStopMarkerUtc)
		{
			// The copy is built with the parameterless constructor, so it neither groups by name
			// nor posts detailed change messages, whatever this repository was set to.
			Repository toReturn = new Repository();
			foreach(var kvp in _connectedApplicationInstances)
			{
				ApplicationInstance instanceToAdd = kvp.Value.Clone(recordingStartMarkerUtc, recordingStopMarkerUtc);
				// Instances whose clone has no connections in the interval are left out, so the
				// copy holds only applications that were active while recording. A Clone that
				// returns null throws here.
				if(instanceToAdd.Connections.Count > 0)
				{
					// The clone's own ApplicationInstanceId is used as the key. Each key is unique
					// because every source key maps to one instance.
					toReturn._connectedApplicationInstances.Add(instanceToAdd.ApplicationInstanceId, instanceToAdd);
				}
			}
			return toReturn;
		}


		/// <summary>
		/// This applies the action to every connection of every instance. Each public filter
		/// differs only in the Connection method it passes in.
		/// </summary>
		private void FilterConnections(Action<Connection> filterAction)
		{
			foreach(ApplicationInstance instance in _connectedApplicationInstances.Values)
			{
				instance.FilterConnections(filterAction);
			}
		}


		private void RemapApplicationId(ProfilerMessage message)
		{
			// AddMessage already checks this flag, so this guard only matters if the method is
			// called from another place.
			if(!_groupApplicationIdsByName)
			{
				return;
			}
			if(_applicationIdPerName == null)
			{
				_applicationIdPerName = new Dictionary<string, Guid>();
			}
			// The first id seen for a name wins, and later ids with the same name are rewritten to
			// it. For example, ids A then B both named "App" are both stored under A. The lookup
			// is case-sensitive, unlike FilterByApplicationName, and a null ApplicationName
			// throws.
			if(_applicationIdPerName.ContainsKey(message.ApplicationName))
			{
				Guid id = _applicationIdPerName.GetValue(message.ApplicationName);
				message.ApplicationInstanceId = id;
			}
			else
			{
				_applicationIdPerName.Add(message.ApplicationName, message.ApplicationInstanceId);
			}
		}


		private ApplicationInstance AddApplicationInstance(string applicationName, Guid instanceId)
		{
			// create if it doesn't exist yet, otherwise return the instance requested.
			ApplicationInstance toReturn = _connectedApplicationInstances.GetValue(instanceId);
			// Only a new instance takes the name. If a later message has the same id but a
			// different name, the first name is kept.
			if(toReturn == null)
			{
				// new one
				toReturn = new ApplicationInstance(instanceId, applicationName) { PostDetailedChangeMessages = _postDetailedChangeMessages };
				_connectedApplicationInstances.Add(instanceId, toReturn);

				if(_postDetailedChangeMessages)
				{
					EventDispatcherSingleton.GetInstance().RaiseApplicationInstanceAdded(this, toReturn);
				}
			}
			return toReturn;
		}


		/// <summary>
		/// Gets a enumerable of the connected applications known in the repository.
		/// </summary>
		public List<ApplicationInstance> Applications
		{
			get
			{
				// Each call builds a new list ordered by SequenceId rather than by dictionary
				// order, so callers can change the list without touching the repository.
				return _connectedApplicationInstances.Values.OrderBy(a => a.SequenceId).ToList();
			}
		}
	}
}
