using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Timers;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using Timer = System.Timers.Timer;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
	/// <summary>
	/// Class which processes the events sent to the real time view, to be presented to the user
	/// </summary>
	/// <remarks>To add support for a new element type, the exact steps (if a new RealTimeEventSubscriber is neccesary) are:
	/// 1. In this class:
	///    a. Add queues for the messages with the new element type, for adding, removal and updating.
	///    b. Add throttler(s) for the new element type.
	///    c. In the Raw...() methods, enqueue the message in the queue or call the throttlers.
	///    d. In ProcessQueues(), process the queues using ProcessQueue() which calls Add/Update/Remove on the RealTimeEventSubscriber.
	/// 2. In the RealTimeEventSubscriber class:
	///    a. Add lists for the added,changed,removed elements.
	///    b. Add StoreX method to store a newly added Model element in the lists.
	///    c. Add StoreChangedX method to store a changed Model element in the lists.
	///    d. Update RemoveX method to remove the model element in the new Model element changed queue, which is added in the StoreChangedX method.
	///    e. Update PushChangedModelElements to look at the newly added list, and the changed list and push them to all the respective controls of the selected tab
	/// </remarks>
	public class RealTimeEventProcessor : IDisposable
	{
		#region Events
		/// <summary>
		/// Occurs when a queue process cycle was performed
		/// </summary>
		public event EventHandler QueuesProcessed;

		/// <summary>
		/// Occurs when the interval timer is fired and event handling should occur
		/// </summary>
		public event EventHandler RefreshGraphsTick;

		/// <summary>
		/// Occurs when data is cleared.
		/// </summary>
		public event EventHandler DataCleared;
		#endregion

		#region Constants
		private const int THROTTLE_THRESHOLD = 100;
		#endregion

		#region Class Member Declarations
		private MultiValueDictionary<Guid, IRealTimeEventSubscriber> _realTimeEventSubscribersPerApplicationId;
		private List<Action<ModelEventArgs<ApplicationInstance>>> _realTimeEventSubscriberRegistrationFuncs;
		private object _queueLock;
		private bool _isDisposed;
		private Timer _queueProcessTimer, _graphRefreshTimer;

		private bool _isPaused;
		private RealTimeViewReceiver _receiver;
		private int _queueProcessTimerSync;
		private int _graphRefreshTimerSync;
		private Queue<ModelEventArgs<ModelBase>> _elementsWhichReceivedAlerts;
		private Queue<ModelEventArgs<ApplicationInstance>> _applicationsAdded;
		private Queue<ModelEventArgs<Transaction>> _transactionsAdded;
		private Queue<ModelEventArgs<Transaction>> _transactionsChanged;
		private Queue<ModelEventArgs<Command>> _commandsAdded;
		private Queue<ModelEventArgs<Command>> _commandsChanged;
		private Queue<ModelEventArgs<Connection>> _connectionsAdded;
		private Queue<ModelEventArgs<Connection>> _connectionsChanged;
		private Queue<ConnectionRemovedEventArgs> _connectionsRemoved;
		private Queue<ModelEventArgs<ConnectionUsagePeriod>> _connectionUsagePeriodsAdded;
		private Queue<ModelEventArgs<ConnectionUsagePeriod>> _connectionUsagePeriodsChanged;
		private EventThrottler<Transaction, ModelEventArgs<Transaction>> _transactionChangedThrottler;
		private EventThrottler<ConnectionUsagePeriod, ModelEventArgs<ConnectionUsagePeriod>> _connectionUsagePeriodChangedThrottler;
		private EventThrottler<Command, ModelEventArgs<Command>> _commandChangedThrottler;
		private EventThrottler<Connection, ModelEventArgs<Connection>> _connectionChangedThrottler;
		private EventThrottler<ModelBase, ModelEventArgs<ModelBase>> _elementReceivedAlertThrottler;
		private EventThrottler<Connection, ConnectionRemovedEventArgs> _connectionRemovedThrottler;
		private ISynchronizeInvoke _syncObject;
		#endregion

		#region Constructor
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="syncObject">Object used for invokes onto the thread the real time view presenter has been created on.</param>
		/// <param name="receiver">the receiver that's attached to this processor. It's used to get data from the data store based on ids</param>
		public RealTimeEventProcessor(ISynchronizeInvoke syncObject, RealTimeViewReceiver receiver)
		{
			_syncObject = syncObject;
			_receiver = receiver;
			_queueLock = new object();
			_isPaused = false;
			_realTimeEventSubscribersPerApplicationId = new MultiValueDictionary<Guid, IRealTimeEventSubscriber>();
			_realTimeEventSubscriberRegistrationFuncs = new List<Action<ModelEventArgs<ApplicationInstance>>>();
			_applicationsAdded = new Queue<ModelEventArgs<ApplicationInstance>>();
			_transactionsAdded = new Queue<ModelEventArgs<Transaction>>();
			_transactionsChanged = new Queue<ModelEventArgs<Transaction>>();
			_commandsAdded = new Queue<ModelEventArgs<Command>>();
			_commandsChanged = new Queue<ModelEventArgs<Command>>();
			_connectionsAdded = new Queue<ModelEventArgs<Connection>>();
			_connectionsChanged = new Queue<ModelEventArgs<Connection>>();
			_connectionsRemoved = new Queue<ConnectionRemovedEventArgs>();
			_connectionUsagePeriodsAdded = new Queue<ModelEventArgs<ConnectionUsagePeriod>>();
			_connectionUsagePeriodsChanged = new Queue<ModelEventArgs<ConnectionUsagePeriod>>();
			_elementsWhichReceivedAlerts = new Queue<ModelEventArgs<ModelBase>>();

			// init throttlers
			_commandChangedThrottler = new EventThrottler<Command, ModelEventArgs<Command>>(_syncObject, THROTTLE_THRESHOLD);
			_connectionChangedThrottler = new EventThrottler<Connection, ModelEventArgs<Connection>>(_syncObject, THROTTLE_THRESHOLD);
			_connectionRemovedThrottler = new EventThrottler<Connection, ConnectionRemovedEventArgs>(_syncObject, THROTTLE_THRESHOLD);
			_connectionUsagePeriodChangedThrottler = new EventThrottler<ConnectionUsagePeriod, ModelEventArgs<ConnectionUsagePeriod>>(_syncObject, THROTTLE_THRESHOLD);
			_transactionChangedThrottler = new EventThrottler<Transaction, ModelEventArgs<Transaction>>(_syncObject, THROTTLE_THRESHOLD);
			_elementReceivedAlertThrottler = new EventThrottler<ModelBase, ModelEventArgs<ModelBase>>(_syncObject, THROTTLE_THRESHOLD);

			_commandChangedThrottler.EventThrottled += _commandChangedThrottler_EventThrottled;
			_connectionChangedThrottler.EventThrottled += _connectionChangedThrottler_EventThrottled;
			_connectionRemovedThrottler.EventThrottled += _connectionRemovedThrottler_EventThrottled;
			_connectionUsagePeriodChangedThrottler.EventThrottled += _connectionUsagePeriodChangedThrottler_EventThrottled;
			_transactionChangedThrottler.EventThrottled += _transactionChangedThrottler_EventThrottled;
			_elementReceivedAlertThrottler.EventThrottled += _elementReceivedAlertThrottler_EventThrottled;


			// Init timers. Their interval is changed by the user on tabpresentation.
			_queueProcessTimer = new Timer(ApplicationConstants.RealTimeQueueProcessTimerIntervalMS);
			// Elapsed is marshalled to the thread of the sync object, so queue processing and
			// subscriber calls happen on the presenter's thread.
			_queueProcessTimer.SynchronizingObject = _syncObject;
			// AutoReset is false so each tick runs once and the handler restarts the timer only
			// after processing finishes; ticks can therefore never overlap or pile up behind a
			// slow cycle.
			_queueProcessTimer.AutoReset = false;
			_queueProcessTimer.Elapsed += _queueProcessTimer_Elapsed;
			_queueProcessTimer.Enabled = true;
			_queueProcessTimerSync = 0;

			_graphRefreshTimer = new Timer(ApplicationConstants.RealTimeGraphRefreshTimerIntervalMS);
			_graphRefreshTimer.SynchronizingObject = _syncObject;
			_graphRefreshTimer.AutoReset = false;
			_graphRefreshTimer.Elapsed += _graphRefreshTimer_Elapsed;
			_graphRefreshTimer.Enabled = true;
			_graphRefreshTimerSync = 0;


			// hook into dispatcher system
			BindToEventDispatcher();

			// start the receiver
			_receiver.StartListening();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Adds a function which is called for every application instance which was added, so subscribers can be registered for it.
		/// </summary>
		/// <param name="toAdd">the function to add</param>
		public void AddRealTimeEventSubscriberRegistrationFunc(Action<ModelEventArgs<ApplicationInstance>> toAdd)
		{
			ArgumentVerifier.CantBeNull(toAdd, "toAdd");
			_realTimeEventSubscriberRegistrationFuncs.Add(toAdd);
		}

		public void Dispose()
		{
			// Finalization is suppressed because cleanup only unsubscribes from the dispatcher
			// singleton, which is meaningless from a finalizer.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		public void RegisterIRealTimeEventSubscriber(IRealTimeEventSubscriber toRegister)
		{
			// subscribers are stored per application id, so events of an application are only pushed to the subscribers of that application.
			_realTimeEventSubscribersPerApplicationId.Add(toRegister.ApplicationId, toRegister);
		}

		#endregion

		#region Class Property Definitions
		internal bool IsPaused
		{
			get { return _isPaused; }
		}

		internal bool IsRecording
		{
			get { return _receiver.IsRecording; }
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Toggles the Pause / Run mode of the receiver. If paused, the receiver won't be receiving events, and the RealTimeViewPresenter won't
		/// actively push the contents of the event queues to the various listeners. 
		/// </summary>
		internal void TogglePauseRun()
		{
			if(_isPaused)
			{
				// start up the receiver again and start the timers. There might be more work due to recordings sessions, as the receiver shouldn't
				// stop listening when the recording was started really (as that would cause the recording not to be complete)
				_receiver.StartListening();
				_queueProcessTimer.Start();
				_queueProcessTimer.Enabled = true;
				_graphRefreshTimer.Start();
				_graphRefreshTimer.Enabled = true;
			}
			else
			{
				_receiver.StopListening();
				_queueProcessTimer.Stop();
				_queueProcessTimer.Enabled = false;
				_graphRefreshTimer.Stop();
				_graphRefreshTimer.Enabled = false;
			}
			_isPaused = !_isPaused;
		}


		/// <summary>
		/// Clears all data in this processor and its dependent objects to clear up memory and reset things
		/// </summary>
		internal void ClearData()
		{
			// Clearing is refused while recording, because removing data mid-session would leave
			// the recording incomplete.
			if (_receiver.IsRecording)
			{
				return;
			}

			// first pause stuff
			if (!_isPaused)
			{
				_receiver.StopListening();
			}

			_graphRefreshTimer.Stop();
			_graphRefreshTimer.Enabled = false;
			_queueProcessTimer.Stop();
			_queueProcessTimer.Enabled = false;

			// ok, everything which could affect or use the data has been stopped, so we can start removing the elements.
			lock (_queueLock)
			{
				// throttlers			
				_transactionChangedThrottler.Clear();
				_connectionUsagePeriodChangedThrottler.Clear();
				_commandChangedThrottler.Clear();
				_connectionRemovedThrottler.Clear();
				_connectionChangedThrottler.Clear();
				
				// queues
				_transactionsAdded.Clear();
				_transactionsChanged.Clear();
				_connectionUsagePeriodsAdded.Clear();
				_connectionUsagePeriodsChanged.Clear();
				_commandsAdded.Clear();
				_commandsChanged.Clear();
				_connectionsRemoved.Clear();
				_applicationsAdded.Clear();
			}
			
			_receiver.ClearData();
			
			DataCleared.RaiseEvent(this);

			// done, so forget all registered subscribers.
			_realTimeEventSubscribersPerApplicationId.Clear();
			
			// The queue timer restarts even when paused, but its handler does nothing and does not
			// restart itself while paused.
			_queueProcessTimer.Start();
			_queueProcessTimer.Enabled = true;
			// process again if not paused
			if (!_isPaused)
			{
				_graphRefreshTimer.Start();
				_graphRefreshTimer.Enabled = true;
				_receiver.StartListening();
			}
		}

		/// <summary>
		/// A cleanup method to call when the tab using this class is closing.
		/// </summary>
		internal void CleanUpAfterClose()
		{
			_receiver.StopListening();
		}

		private void Dispose(bool dispose)
		{
			// The flag makes repeated Dispose calls harmless; the dispatcher singleton would
			// otherwise keep this instance alive through its event handlers.
			if(dispose && !_isDisposed)
			{
				UnbindFromEventDispatcher();
				_isDisposed = true;
				_queueProcessTimer.Dispose();
				_graphRefreshTimer.Dispose();
			}
		}


		/// <summary>
		/// Enqueues the message passed in into the queue passed in, in a lock.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="toEnqueue">the message to enqueue</param>
		/// <param name="queue">the queue to add the message to</param>
		private void EnqueueMessage<T>(T toEnqueue, Queue<T> queue)
		{
			// Null messages or queues are silently ignored rather than throwing, so a bad event
			// from the dispatcher cannot break the pipeline.
			if((toEnqueue == null) || (queue == null))
			{
				return;
			}
			lock(_queueLock)
			{
				queue.Enqueue(toEnqueue);
			}
		}


		/// <summary>
		/// Processes the queues in the class, in a lock.
		/// </summary>
		private void ProcessQueues()
		{
			lock(_queueLock)
			{
				// (1) first handle added applications
				ProcessQueue(ref _applicationsAdded, (a, b) => { CallRealTimeEventSubscriberRegistrationFuncs(b); }, null);

				// (2) batch all control updates
				foreach(IRealTimeEventSubscriber toSignalBatchUpdate in _realTimeEventSubscribersPerApplicationId.Values.SelectMany(v => v))
				{
					toSignalBatchUpdate.BeginBatchUpdate();
				}

				// (3) remove connection objects
				ProcessConnectionsRemovedQueue();

				// (4) add new ones
				ProcessQueue(ref _connectionsAdded, (a, b) => { a.AddModelElement(b); }, b => this.AddToDataMap(b));
				ProcessQueue(ref _connectionsChanged, (a, b) => { a.ReflectChangedModelElement(b); }, null);
				ProcessQueue(ref _connectionUsagePeriodsAdded, (a, b) => { a.AddModelElement(b); }, b => this.AddToDataMap(b));
				ProcessQueue(ref _connectionUsagePeriodsChanged, (a, b) => { a.ReflectChangedModelElement(b); }, null);
				ProcessQueue(ref _transactionsAdded, (a, b) => { a.AddModelElement(b); }, b => this.AddToDataMap(b));
				ProcessQueue(ref _transactionsChanged, (a, b) => { a.ReflectChangedModelElement(b); }, null);
				ProcessQueue(ref _commandsAdded, (a, b) => { a.AddModelElement(b); }, b => this.AddToDataMap(b));
				ProcessQueue(ref _commandsChanged, (a, b) => { a.ReflectChangedModelElement(b); }, null);
				ProcessQueue(ref _elementsWhichReceivedAlerts, (a, b) => { a.ReflectNewAlert(b); }, null);

				// (5) end all batch updates, causing i.e. the UI controls to update all at once
				foreach(IRealTimeEventSubscriber toSignalBatchUpdate in _realTimeEventSubscribersPerApplicationId.Values.SelectMany(v => v))
				{
					toSignalBatchUpdate.EndBatchUpdate();
				}
			}
		}


		/// <summary>
		/// Calls all registered subscriber registration functions with the application instance message passed in.
		/// </summary>
		/// <param name="toPass">the message to pass to the functions</param>
		private void CallRealTimeEventSubscriberRegistrationFuncs(ModelEventArgs<ApplicationInstance> toPass)
		{
			foreach(Action<ModelEventArgs<ApplicationInstance>> registrationFunc in _realTimeEventSubscriberRegistrationFuncs)
			{
				registrationFunc(toPass);
			}
		}


		/// <summary>
		/// Adds the data to the datamap which stores all the data which was received in the current session.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="message"></param>
		private void AddToDataMap<T>(ModelEventArgs<T> message) where T : ModelBase
		{
			if(_receiver != null)
			{
				_receiver.AddToDataMap(message);
			}
		}

		
		/// <summary>
		/// Processes the queue passed into it: calls toCall for every element in toProcess, also dumps the data to the Datamap of all data received
		/// </summary>
		/// <param name="toProcess">the reference to the queue to process</param>
		/// <param name="toCall">Action delegate to call for every item in the queue passed in</param>
		/// <param name="addToDataMapFunc">Add to data map function, null if no map is used</param>
		/// <typeparam name="T"></typeparam>
		private void ProcessQueue<T>(ref Queue<ModelEventArgs<T>> toProcess, Action<IRealTimeEventSubscriber, ModelEventArgs<T>> toCall, Action<ModelEventArgs<T>> addToDataMapFunc) where T : ModelBase
		{
			Queue<ModelEventArgs<T>> toProcessToAccess = toProcess;
			toProcess = new Queue<ModelEventArgs<T>>();
			// The queue field is swapped for a fresh one before iterating, so anything enqueued
			// during the callbacks lands in the next cycle instead of modifying the collection
			// being enumerated; this is why the queue is passed by ref. Items are replayed in
			// SequenceId order, not arrival order, because throttled and direct messages reach the
			// queues by different paths.
			foreach(ModelEventArgs<T> eventParams in toProcessToAccess.OrderBy(m=>m.Value.SequenceId))
			{
				if(eventParams == null)
				{
					continue;
				}
				HashSet<IRealTimeEventSubscriber> subscribers = null;
				switch(eventParams.Value.ElementType)
				{
					case ModelElementType.Command:
					case ModelElementType.Connection:
					case ModelElementType.ConnectionUsagePeriod:
					case ModelElementType.Transaction:
						// Only the four per-application element types are routed to that
						// application's subscribers; any other element type leaves subscribers
						// null and toCall receives a null subscriber, which the application-added
						// callback relies on since it ignores its first argument.
						subscribers = _realTimeEventSubscribersPerApplicationId.GetValues(eventParams.Value.ApplicationInstanceId, false);
						if(subscribers == null)
						{
							// When an application has no registered subscribers only this item is
							// skipped; the remaining messages in the swapped-out queue are still
							// processed.
							continue;
						}
						break;
				}
				if(addToDataMapFunc != null)
				{
					addToDataMapFunc(eventParams);
				}
				if(subscribers == null)
				{
					toCall(null, eventParams);
				}
				else
				{
					foreach(IRealTimeEventSubscriber subscriber in subscribers)
					{
						toCall(subscriber, eventParams);
					}
				}
			}
		}


		/// <summary>
		/// Processes the connections which should be removed in an ordered way.
		/// </summary>
		private void ProcessConnectionsRemovedQueue()
		{
			Queue<ConnectionRemovedEventArgs> toProcessToAccess = _connectionsRemoved;
			_connectionsRemoved = new Queue<ConnectionRemovedEventArgs>();
			foreach(ConnectionRemovedEventArgs eventParams in toProcessToAccess.OrderBy(m=>m.RemovedConnection.SequenceId))
			{
				if(eventParams == null)
				{
					continue;
				}
				// Unlike ProcessQueue, this passes true to GetValues, so an application without
				// subscribers still yields a sequence to iterate rather than a null that would
				// throw here.
				foreach(IRealTimeEventSubscriber subscriber in _realTimeEventSubscribersPerApplicationId.GetValues(eventParams.RemovedConnection.ApplicationInstanceId, true))
				{
					subscriber.RemoveConnection(eventParams.RemovedConnection, eventParams.CommandIds, eventParams.TransactionIds, eventParams.ConnectionUsagePeriodIds);
				}
			}
		}
		
		/// <summary>
		/// Updates the interval to sleep based on load
		/// </summary>
		private void UpdateInterval()
		{
			_receiver.UpdateInterval(_isPaused);
		}


		/// <summary>
		/// binds to the event dispatcher to receive events
		/// </summary>
		private void BindToEventDispatcher()
		{
			EventDispatcherSingleton.GetInstance().ApplicationInstanceAdded += RawApplicationInstanceAdded;
			EventDispatcherSingleton.GetInstance().CommandAdded += RawCommandAdded;
			EventDispatcherSingleton.GetInstance().CommandChanged += RawCommandChanged;
			EventDispatcherSingleton.GetInstance().ConnectionAdded += RawConnectionAdded;
			EventDispatcherSingleton.GetInstance().ConnectionChanged += RawConnectionChanged;
			EventDispatcherSingleton.GetInstance().ConnectionRemoved += RawConnectionRemoved;
			EventDispatcherSingleton.GetInstance().ConnectionUsagePeriodAdded += RawConnectionUsagePeriodAdded;
			EventDispatcherSingleton.GetInstance().ConnectionUsagePeriodChanged += RawConnectionUsagePeriodChanged;
			EventDispatcherSingleton.GetInstance().TransactionAdded += RawTransactionAdded;
			EventDispatcherSingleton.GetInstance().TransactionChanged += RawTransactionChanged;
			EventDispatcherSingleton.GetInstance().ElementReceivedAlert += RawElementReceivedAlert;
		}

		
		/// <summary>
		/// Unbinds the event dispatcher
		/// </summary>
		private void UnbindFromEventDispatcher()
		{
			EventDispatcherSingleton.GetInstance().ApplicationInstanceAdded -= RawApplicationInstanceAdded;
			EventDispatcherSingleton.GetInstance().CommandAdded -= RawCommandAdded;
			EventDispatcherSingleton.GetInstance().CommandChanged -= RawCommandChanged;
			EventDispatcherSingleton.GetInstance().ConnectionAdded -= RawConnectionAdded;
			EventDispatcherSingleton.GetInstance().ConnectionChanged -= RawConnectionChanged;
			EventDispatcherSingleton.GetInstance().ConnectionRemoved -= RawConnectionRemoved;
			EventDispatcherSingleton.GetInstance().ConnectionUsagePeriodAdded -= RawConnectionUsagePeriodAdded;
			EventDispatcherSingleton.GetInstance().ConnectionUsagePeriodChanged -= RawConnectionUsagePeriodChanged;
			EventDispatcherSingleton.GetInstance().TransactionAdded -= RawTransactionAdded;
			EventDispatcherSingleton.GetInstance().TransactionChanged -= RawTransactionChanged;
			EventDispatcherSingleton.GetInstance().ElementReceivedAlert -= RawElementReceivedAlert;
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// Queue process timer expired event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _queueProcessTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// stop the timer first, otherwise it'll fire again when we're busy, causing a backlog we don't want.
			_queueProcessTimer.Stop();
			// Enter if no sync is busy. If so, exit this method synchronized.
			if(Interlocked.CompareExchange(ref _queueProcessTimerSync, 1, 0) == 0)
			{
				// When paused the timer is intentionally not restarted, since AutoReset is false;
				// TogglePauseRun starts it again on resume.
				if(!_isPaused && !_isDisposed)
				{
					UpdateInterval();
					ProcessQueues();
					QueuesProcessed.RaiseEvent(this);
					_queueProcessTimer.Start();
				}
				// Resetting the flag must happen on every path, otherwise all later ticks would be
				// skipped.
				_queueProcessTimerSync = 0;
			}
		}


		/// <summary>
		/// Graph Refresh tick timer elapsed event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _graphRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// stop the timer first, otherwise it'll fire again when we're busy, causing a backlog we don't want.
			_graphRefreshTimer.Stop();
			// Enter if no sync is busy. If so, exit this method synchronized.
			if(Interlocked.CompareExchange(ref _graphRefreshTimerSync, 1, 0) == 0)
			{
				if(!_isPaused && !_isDisposed)
				{
					RefreshGraphsTick.RaiseEvent(this);
					_graphRefreshTimer.Start();
				}
				_graphRefreshTimerSync = 0;
			}
		}


		/// <summary>
		/// Throttler event handlers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _elementReceivedAlertThrottler_EventThrottled(object sender, ModelEventArgs<ModelBase> e)
		{
			EnqueueMessage(e, _elementsWhichReceivedAlerts);
		}


		private void _transactionChangedThrottler_EventThrottled(object sender, ModelEventArgs<Transaction> e)
		{
			EnqueueMessage(e, _transactionsChanged);
		}

		private void _connectionUsagePeriodChangedThrottler_EventThrottled(object sender, ModelEventArgs<ConnectionUsagePeriod> e)
		{
			EnqueueMessage(e, _connectionUsagePeriodsChanged);
		}

		private void _connectionRemovedThrottler_EventThrottled(object sender, ConnectionRemovedEventArgs e)
		{
			EnqueueMessage(e, _connectionsRemoved);
		}

		private void _connectionChangedThrottler_EventThrottled(object sender, ModelEventArgs<Connection> e)
		{
			EnqueueMessage(e, _connectionsChanged);
		}

		private void _commandChangedThrottler_EventThrottled(object sender, ModelEventArgs<Command> e)
		{
			EnqueueMessage(e, _commandsChanged);
		}

		private void _commandAddedThrottler_EventThrottled(object sender, ModelEventArgs<Command> e)
		{
			EnqueueMessage(e, _commandsAdded);
		}

		private void _applicationAddedThrottler_EventThrottled(object sender, ModelEventArgs<ApplicationInstance> e)
		{
			EnqueueMessage(e, _applicationsAdded);
		}


		/// <summary>
		/// Raw element received alert event handler with parameter.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RawElementReceivedAlert(object sender, ModelEventArgs<ModelBase> e)
		{
			// The element itself is the throttler key, so alerts for the same element are grouped
			// regardless of the event args instance.
			_elementReceivedAlertThrottler.EnqueueEvent(e.Value, e);
		}


		/// <summary>
		/// Raw Transaction handlers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RawTransactionChanged(object sender, ModelEventArgs<Transaction> e)
		{
			_transactionChangedThrottler.EnqueueEvent(e.Value, e);
		}

		private void RawTransactionAdded(object sender, ModelEventArgs<Transaction> e)
		{
			EnqueueMessage(e, _transactionsAdded);
		}




		/// <summary>
		/// Raw connectionupsageperiod handlers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RawConnectionUsagePeriodChanged(object sender, ModelEventArgs<ConnectionUsagePeriod> e)
		{
			_connectionUsagePeriodChangedThrottler.EnqueueEvent(e.Value, e);
		}

		private void RawConnectionUsagePeriodAdded(object sender, ModelEventArgs<ConnectionUsagePeriod> e)
		{
			EnqueueMessage(e, _connectionUsagePeriodsAdded);
		}
		


		/// <summary>
		/// Raw connection handlers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RawConnectionRemoved(object sender, ConnectionRemovedEventArgs e)
		{
			// Removals are keyed on the removed connection, so repeated removal events for the
			// same connection are throttled together.
			_connectionRemovedThrottler.EnqueueEvent(e.RemovedConnection, e);
		}

		private void RawConnectionChanged(object sender, ModelEventArgs<Connection> e)
		{
			_connectionChangedThrottler.EnqueueEvent(e.Value, e);
		}
		
		private void RawConnectionAdded(object sender, ModelEventArgs<Connection> e)
		{
			EnqueueMessage(e, _connectionsAdded);
		}


		/// <summary>
		/// Raw command handlers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RawCommandChanged(object sender, ModelEventArgs<Command> e)
		{
			_commandChangedThrottler.EnqueueEvent(e.Value, e);
		}
		
		private void RawCommandAdded(object sender, ModelEventArgs<Command> e)
		{
			EnqueueMessage(e, _commandsAdded);
		}
		
		

		/// <summary>
		/// Raw applicationinstance handlers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RawApplicationInstanceAdded(object sender, ModelEventArgs<ApplicationInstance> e)
		{
			EnqueueMessage(e, _applicationsAdded);
		}
		#endregion
	}
}
