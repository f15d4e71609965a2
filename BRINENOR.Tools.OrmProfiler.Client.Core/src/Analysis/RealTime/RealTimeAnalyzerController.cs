using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
	/// <summary>
	/// Controller for RealTimeAnalyzer instances. Manages the instances it creates.
	/// </summary>
	public class RealTimeAnalyzerController : IDisposable
	{
		#region Class Member Declarations
		private RealTimeEventProcessor _eventProcessor;
		private ISynchronizeInvoke _syncObject;
		private RealTimeViewReceiver _receiver;
		/// <summary>
		/// Keyed by application instance id, with at most one analyzer per instance. Access is
		/// guarded by _analyzerLock.
		/// </summary>
		private Dictionary<Guid, RealTimeAnalyzer> _controlledAnalyzers;
		private readonly object _analyzerLock;
		private bool _isDisposed;
		/// <summary>
		/// Volatile so the worker thread sees a stop requested by Dispose without needing a lock.
		/// </summary>
		private volatile bool _processThreadContinue;
		private EventWaitHandle _processThreadWaitHandle;
		private RealTimeAnalysisSettings _settingsToUse;
		#endregion

		/// <summary>
		///  Initializes a new instance of the <see cref="RealTimeAnalyzerController"/> class.
		/// </summary>
		/// <param name="syncObject">The sync object to use to synchronize / re-direct updates to the proper GUI thread</param>
		/// <param name="receiver">The view receiver to log the events for and perform the updates into the GUI for.</param>
		/// <param name="eventProcessor">The event processor to receive events from.</param>
		/// <exception cref="ArgumentNullException">When receiver or eventProcessor are null</exception>
		public RealTimeAnalyzerController(ISynchronizeInvoke syncObject, RealTimeViewReceiver receiver, RealTimeEventProcessor eventProcessor)
		{
			ArgumentVerifier.CantBeNull(receiver, "receiver");
			ArgumentVerifier.CantBeNull(eventProcessor, "eventProcessor");

			_syncObject = syncObject;
			_receiver = receiver;
			_controlledAnalyzers = new Dictionary<Guid, RealTimeAnalyzer>();
			_eventProcessor = eventProcessor;
			_analyzerLock = new object();
			_processThreadContinue = true;
			// Auto reset; only 1 event has to come in to get the threaded method going, not 10 or so events (the max stacked up in the wait handle queue)
			// as that would result in constant work for the processor thread.
			_processThreadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
			_settingsToUse = new RealTimeAnalysisSettings();
			// The subscriptions are made once the lock and the wait handle exist, as the event processor
			// can call back from its own thread while this constructor still runs.
			_eventProcessor.AddRealTimeEventSubscriberRegistrationFunc(m=>RegisterRealTimeAnalyzerWithEventProcessor(m));
			_eventProcessor.QueuesProcessed += new EventHandler(_eventProcessor_QueuesProcessed);
			// The worker starts inside the constructor, so every field it reads must already be
			// set above this line.
			StartProcessorThread();
			TraceHelper.TraceLine("RealTimeAnalyzerController", "RealTimeAnalyzerController started.");
		}


		/// <summary>
		/// Clears all data in the controller
		/// </summary>
		internal void ClearData()
		{
			lock(_analyzerLock)
			{
				_controlledAnalyzers.Clear();
			}
		}


		#region IDisposable Members
		/// <summary>
		/// Public Dispose() method to clean up.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}


		/// <summary>
		/// Private Dispose() method, called by Dispose().
		/// </summary>
		private void Dispose(bool dispose)
		{
			if(dispose && !_isDisposed)
			{
				// Unsubscribe event handler so GC can properly
				// work when EventProcessor is not deleted before this object
				// is being recollected
				_processThreadContinue = false;
				// Removing with a new delegate instance works because delegate equality compares
				// the target and method, not the reference.
				_eventProcessor.QueuesProcessed -= new EventHandler(this._eventProcessor_QueuesProcessed);
				_isDisposed = true;
			}
		}
		#endregion


		/// <summary>
		/// Registers a RealTimeEventAnalyzer with the internal event processor, causing the RealTimeEventAnalyzer
		/// to start processing events for the application instance. Registers per application instance, not
		/// for each call to it.
		/// </summary>
		/// <param name="message">The message.</param>
		private void RegisterRealTimeAnalyzerWithEventProcessor(ModelEventArgs<ApplicationInstance> message)
		{
			ArgumentVerifier.CantBeNull(message, "message");
			var appInstance = message.Value;
			if(appInstance == null)
			{
				throw new ArgumentNullException("message contains an empty application instance");
			}
			lock(_analyzerLock)
			{
				// Repeated registration messages for the same instance are ignored, so each
				// instance gets one analyzer and one subscription.
				if(_controlledAnalyzers.ContainsKey(appInstance.ApplicationInstanceId))
				{
					// already present, ignore
					return;
				}
				// Analyzers use the settings from CoreStateSingleton, not this controller's own
				// _settingsToUse instance.
				var newAnalyzer = new RealTimeAnalyzer(_syncObject, _receiver, appInstance, CoreStateSingleton.GetInstance().RealTimeAnalysisSettingsToUse);
				_controlledAnalyzers.Add(newAnalyzer.ApplicationId, newAnalyzer);
				_eventProcessor.RegisterIRealTimeEventSubscriber(newAnalyzer);
				TraceHelper.TraceLine("RealTimeAnalyzerController", "RealTimeAnalyzer registered for application '{0}'", appInstance.ApplicationName);
			}
		}


		/// <summary>
		/// Starts the processor thread.
		/// </summary>
		private void StartProcessorThread()
		{
			var processThread = new Thread(ProcessWorkThreadBody);
			processThread.Name = "ORM Profiler Real Time Analyzer Controller Work Processor Thread";
			processThread.Start();
			TraceHelper.TraceLine("RealTimeAnalyzerController", "Processor thread started.");
		}


		/// <summary>
		/// Performs the work thread body. Called by a thread when it's waiting for work to process.
		/// </summary>
		private void ProcessWorkThreadBody()
		{
			while(_processThreadContinue)
			{
				// The 500 ms timeout lets the loop recheck _processThreadContinue, so Dispose
				// stops the thread within about half a second even with no signals.
				if(!_processThreadWaitHandle.WaitOne(500))
				{
					// no work signaled within the timeout, check again.
					TraceHelper.TraceLine("RealTimeAnalyzerController", "No work available for processor thread. WaitHandle timeout.");
					continue;
				}
				// Rechecked after waking, so a signal that arrives during shutdown doesn't start
				// another analysis run.
				if(!_processThreadContinue)
				{
					break;
				}
				TraceHelper.TraceLine("RealTimeAnalyzerController", "Processor thread work started.");
				// A snapshot taken under the lock, so registration or ClearData can proceed while
				// the analyzers run.
				var analyzers = GetAnalyzersToCall();
				DateTime? timestampOldestAlertFound = null;
				foreach(var analyzer in analyzers)
				{
					var newOldestAlert = analyzer.PerformWork();
					// The earliest alert time is gathered across analyzers but not used after the
					// loop.
					timestampOldestAlertFound = timestampOldestAlertFound.DetermineMinValue(newOldestAlert);
				}
				TraceHelper.TraceLine("RealTimeAnalyzerController", "Processor thread work completed.");
			}
			TraceHelper.TraceLine("RealTimeAnalyzerController", "Processor thread ended.");
		}
		

		/// <summary>
		/// Gets the analyzers to call to process work queued up
		/// </summary>
		/// <returns></returns>
		private List<RealTimeAnalyzer> GetAnalyzersToCall()
		{
			lock(_analyzerLock)
			{
				return _controlledAnalyzers.Values.ToList();
			}
		}

	
		/// <summary>
		/// Handles the QueuesProcessed event of the _eventProcessor control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _eventProcessor_QueuesProcessed(object sender, EventArgs e)
		{
			// Signals run together on the auto-reset handle: several QueuesProcessed events during
			// one run cause just one extra run.
			_processThreadWaitHandle.Set();
		}


		#region properties
		/// <summary>
		/// Gets the settings to use.
		/// </summary>
		public RealTimeAnalysisSettings SettingsToUse
		{
			get { return _settingsToUse;}
		}
		#endregion
	}
}
