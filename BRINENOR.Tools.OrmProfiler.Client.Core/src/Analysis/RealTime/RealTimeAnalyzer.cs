using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
	/// <summary>
	/// RealTimeAnalyzer for an application instance.
	/// </summary>
	public class RealTimeAnalyzer : IRealTimeEventSubscriber
	{
		#region Class Member Declarations
		/// <summary>
		/// One analyzer serves exactly one application instance; every aggregate lookup and alert
		/// is scoped to this instance's id.
		/// </summary>
		private ApplicationInstance _applicationInstance;
		private ISynchronizeInvoke _syncObject;
		private RealTimeViewReceiver _receiver;
		/// <summary>
		/// Guards only _workQueue. Producers enqueue under it and the worker swaps the whole queue
		/// out under it, so the analysis itself runs without holding the lock.
		/// </summary>
		private readonly object _workQueueLock;
		private Queue<RealTimeAnalysisWorkItem> _workQueue;
		private string _traceCategory;
		private RealTimeAnalysisSettings _settingsToUse;
		/// <summary>
		/// Highest per-second aggregate key already alerted on for commands. It starts at -1 so the
		/// first run considers every key, assuming keys are never negative. Afterwards only keys
		/// strictly greater than this are examined, so a second never alerts twice.
		/// </summary>
		private long _leftKeyAggregateCommandAnalysis;
		/// <summary>
		/// Same bookkeeping as the command key, but for the connection usage period aggregates,
		/// tracked separately so the two analyses advance independently.
		/// </summary>
		private long _leftKeyAggregateConnectionAnalysis;
		#endregion

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="syncObject">The sync object to use to synchronize / re-direct updates to the proper GUI thread</param>
		/// <param name="receiver">The view receiver to log the events for and perform the updates into the GUI for.</param>
		/// <param name="applicationInstance">the application instance for which events are being processed</param>
		/// <param name="settingsToUse">The settings to use during the analysis</param>
		public RealTimeAnalyzer(ISynchronizeInvoke syncObject, RealTimeViewReceiver receiver, ApplicationInstance applicationInstance, RealTimeAnalysisSettings settingsToUse)
		{
			_syncObject = syncObject;
			_receiver = receiver;
			_workQueueLock = new object();
			_applicationInstance = applicationInstance;
			_workQueue = new Queue<RealTimeAnalysisWorkItem>();
			_traceCategory = string.Format("RealTimeAnalyzer for '{0}'",  _applicationInstance.ApplicationName);
			_settingsToUse = settingsToUse;
			_leftKeyAggregateCommandAnalysis = -1;
			_leftKeyAggregateConnectionAnalysis = -1;
		}


		#region IRealTimeEventSubscriber Members

		/// <summary>
		/// Adds the model element of type T to the processing queue
		/// </summary>
		/// <typeparam name="T">model element type to add</typeparam>
		/// <param name="message">event args object with information about the model element sent in message</param>
		public void AddModelElement<T>(ModelEventArgs<T> message) where T : ModelBase
		{
			lock(_workQueueLock)
			{
				 // Only the element and its type are queued here; the analysis itself happens
				 // later on the worker thread, so this call returns quickly to the event producer.
				 _workQueue.Enqueue(new RealTimeAnalysisWorkItem(message.Value.ElementType, message.Value, RealTimeAnalysisWorkItemType.AddElement));
			}
		}


		/// <summary>
		/// Updates the model element of type T to the processing queue
		/// </summary>
		/// <typeparam name="T">model element type to update</typeparam>
		/// <param name="message">event args object with information about the model element sent in message</param>
		public void ReflectChangedModelElement<T>(ModelEventArgs<T> message) where T : ModelBase
		{
			lock(_workQueueLock)
			{
				// Changed elements are re-queued because end times, durations and row counts are
				// often only known after an update, e.g. a command whose reader finished reading.
				_workQueue.Enqueue(new RealTimeAnalysisWorkItem(message.Value.ElementType, message.Value, RealTimeAnalysisWorkItemType.ReflectChangedElement));
			}
		}

		
		/// <summary>
		/// Called before a batch update is started.
		/// </summary>
		public void BeginBatchUpdate()
		{
			// empty
		}



		/// <summary>
		/// Called when a batch update is finished and the work done should be updated in the UI.
		/// </summary>
		public void EndBatchUpdate()
		{
			// empty
		}


		/// <summary>
		/// Reflects the new alert received.
		/// </summary>
		/// <param name="message">contains the element and the alert object.</param>
		public void ReflectNewAlert(ModelEventArgs<ModelBase> message)
		{
			// empty. We don't really want to see new alerts for an element it receives. We're waiting on the same element as in AddModelElement
			// as it's going to reflect changes in the model.
		}


		/// <summary>
		/// Removes the connection. None of our concern here, we care only about aggregates.
		/// </summary>
		/// <param name="toRemove">To remove.</param>
		/// <param name="commandIds">The command ids.</param>
		/// <param name="transactionIds">The transaction ids.</param>
		/// <param name="usagePeriodIds">The usage period ids.</param>
		public void RemoveConnection(Connection toRemove, IEnumerable<Guid> commandIds, IEnumerable<Guid> transactionIds, IEnumerable<Guid> usagePeriodIds)
		{
		}
		#endregion


		/// <summary>
		/// Performs the actual work, the real time analysis for the queued up work. Returns the oldest createdOnUTC value for the elements analyzed or Nothing if 
		/// there were no work items, or no alert was reported.
		/// </summary>
		/// <returns>Returns the oldest createdOnUTC value for the elements analyzed or Nothing if there were no work items, or no alert was reported.
		/// </returns>
		internal DateTime? PerformWork()
		{
			// The queue is swapped out rather than drained in place, so new items arriving during
			// this run wait for the next run instead of extending this one.
			var workToDo = GetQueueToProcess();
			TraceHelper.TraceLine(_traceCategory, "{0} elements waiting in work queue", workToDo.Count);
			DateTime? toReturn = null;
			DateTime? newOldestResult = null;
			while(workToDo.Count > 0)
			{
				var toAnalyze = workToDo.Dequeue();
				newOldestResult = AnalyzeElement(toAnalyze);
				// Folds each element's result into the earliest creation time. A null from an
				// element without alerts leaves the running minimum as it is, assuming
				// DetermineMinValue treats null as absent.
				toReturn = toReturn.DetermineMinValue(newOldestResult);
			}

			// perform the aggregate analysis as well. New elements for which aggregates apply are in the dataMap by now, whether reflected
			// or not.
			newOldestResult = PerformAggregateAnalysis();
			toReturn = toReturn.DetermineMinValue(newOldestResult);
			return toReturn;
		}

		
		/// <summary>
		/// Performs the aggregate analysis. Returns the oldest createdOnUTC value for the elements analyzed or Nothing if there were no work items, or no alert was reported.
		/// </summary>
		/// <returns>Returns the oldest createdOnUTC value for the elements analyzed or Nothing if there were no work items, or no alert was reported.</returns>
		private DateTime? PerformAggregateAnalysis()
		{
			DateTime? toReturn = null;
			var dataMap = _receiver.DataMap;
			// Aggregators are shared across applications in the data map, so the one matching this
			// instance is picked by id. If none exists yet, both aggregate checks are skipped.
			var mergedAggregatorForApplication = dataMap.GetAllAggregators().FirstOrDefault(a => a.ApplicationId == _applicationInstance.ApplicationInstanceId);
			if(mergedAggregatorForApplication == null)
			{
				// no aggregator for the current application found
				return toReturn;
			}

			if(_settingsToUse.NumberOfCommandsPerSecAnalysisEnabled)
			{
				// Look for aggregators which are more recent than the last check and
				// which have at least the # of commands threshold in at least 1 key
				// tuples can be executed in parallel to each other. That's fine. The profiler doesn't have to wait on the actual alerts
				// The newly stored alert objects will refresh all UI elements by themselves.
				foreach(var tuple in mergedAggregatorForApplication.GetNumberOfCommandsPerSecondMatchingFilter(x=>(x.Key > _leftKeyAggregateCommandAnalysis) &&
						 (x.Value.Count > _settingsToUse.NumberOfCommandsPerSecThreshold)))
				{
					// store the highest left KEY value as the old one for the next run
					_leftKeyAggregateCommandAnalysis = tuple.Value1;
					foreach(var commandID in tuple.Value2)
					{
						// Ids in the aggregate may point to commands no longer in the data map,
						// for instance after a connection was removed. Those are skipped silently.
						var command = dataMap.GetCommand(commandID);
						if(command != null)
						{
							// Every command in the offending second gets its own alert, each
							// carrying the total count for that second.
							ReportAlert(command, new TooManyCommandsPerSecondAlert(_settingsToUse.NumberOfCommandsPerSecThreshold, tuple.Value2.Count));
							toReturn = toReturn.DetermineMinValue(command.CreatedOnUtc);
						}
					}
				}
			}

			if(_settingsToUse.NumberOfConnectionsPerSecAnalysisEnabled)
			{
				// Look for aggregators which are more recent than the last check and
				// which have at least the # of connections threshold in at least 1 key
				// tuples can be executed in parallel to each other. That's fine. The profiler doesn't have to wait on the actual alerts
				// The newly stored alert objects will refresh all UI elements by themselves.
				foreach(var tuple in mergedAggregatorForApplication.GetNumberOfUsagePeriodIdsPerSecondMatchingFilter(x=>(x.Key > _leftKeyAggregateConnectionAnalysis) &&
						 (x.Value.Count > _settingsToUse.NumberOfConnectionsPerSecThreshold)))
				{
					// store the highest left KEY value as the old one for the next run
					_leftKeyAggregateConnectionAnalysis = tuple.Value1;
					foreach(var usagePeriodId in tuple.Value2)
					{
						// Usage periods missing from the data map are skipped, just like commands
						// in the pass above.
						var usagePeriod = dataMap.GetUsagePeriod(usagePeriodId);
						if(usagePeriod != null)
						{
							// The per-second connection count is the number of usage period ids in
							// the bucket, so each opened usage period counts as one connection.
							ReportAlert(usagePeriod, new TooManyConnectionsPerSecondAlert(_settingsToUse.NumberOfConnectionsPerSecThreshold, tuple.Value2.Count));
							toReturn = toReturn.DetermineMinValue(usagePeriod.CreatedOnUtc);
						}
					}
				}
			}

			return toReturn;
		}


		/// <summary>
		/// Analyzes the element pointed to by the work item toAnalyze and reports any alerts found.
		/// </summary>
		/// <param name="toAnalyze">The work item to analyze.</param>
		/// <returns>Returns createdOnUTC value from the oldest element analyzed or null if no element was found or analyzed</returns>
		private DateTime? AnalyzeElement(RealTimeAnalysisWorkItem toAnalyze)
		{
			DateTime? toReturn = null;
			DateTime? newOldestResult = null;

			// fetch the model element by its type and analyze it
			switch(toAnalyze.ElementType)
			{
				// Element types without a case here are dequeued and ignored, and the method
				// returns null for them.
				case ModelElementType.Command:
					// Each as-cast yields null if the element's runtime type doesn't match
					// ElementType. The Perform methods treat that null as nothing to analyze.
					newOldestResult = PerformCommandAnalysis(toAnalyze.Element as Command, toAnalyze.WorkItemType);
					break;
				case ModelElementType.ConnectionUsagePeriod:
					newOldestResult = PerformConnectionUsagePeriodAnalysis(toAnalyze.Element as ConnectionUsagePeriod, toAnalyze.WorkItemType);
					break;
				case ModelElementType.Transaction:
					newOldestResult = PerformTransactionAnalysis(toAnalyze.Element as Transaction, toAnalyze.WorkItemType);
					break;
			}

			return toReturn.DetermineMinValue(newOldestResult);
		}


		/// <summary>
		/// Performs the transaction analysis.
		/// </summary>
		/// <param name="toAnalyze">To analyze.</param>
		/// <param name="workItemType">Type of the work item.</param>
		/// <returns></returns>
		private DateTime? PerformTransactionAnalysis(Transaction toAnalyze, RealTimeAnalysisWorkItemType workItemType)
		{
			DateTime? toReturn = null;

			// if there's nothing to analyze or the transaction already has an alert of the type we could issue, return
			if(!_settingsToUse.SlowTransactionTimeAnalysisEnabled ||  // no analysis enabled
				toAnalyze == null ||   // no element found
				toAnalyze.HasAlertOfType(AlertType.SlowTransaction))  // has already an alert pending.
			{
				return toReturn;
			}

			// perform the checks:
			if(toAnalyze.EndTimeUTC.HasValue && (toAnalyze.ElapsedTimeMS > _settingsToUse.SlowTransactionTimeThreshold))
			{
				// transaction ended and was too slow
				toReturn = toAnalyze.CreatedOnUtc;
				var alert = new SlowTransactionAlert(_settingsToUse.SlowTransactionTimeThreshold, toAnalyze.ElapsedTimeMS);
				ReportAlert(toAnalyze, alert);
			}

			return toReturn;
		}


		/// <summary>
		/// Performs the connection usage period analysis.
		/// </summary>
		/// <param name="toAnalyze">To analyze.</param>
		/// <param name="workItemType">Type of the work item.</param>
		/// <returns></returns>
		private DateTime? PerformConnectionUsagePeriodAnalysis(ConnectionUsagePeriod toAnalyze, RealTimeAnalysisWorkItemType workItemType)
		{
			DateTime? toReturn = null;

			// if there's nothing to analyze, return
			if(toAnalyze == null)
			{
				return null;
			}
			// 1. analyze the time a connection was open
			if(_settingsToUse.ConnectionOpenTimeAnalysisEnabled &&   // analysis enabled
				!toAnalyze.HasAlertOfType(AlertType.ConnectionStayedOpenTooLong))  // has no pending alert.
			{
				DateTime? usagePeriodTime = toAnalyze.EndTimeUTC;
				// Duration is compared only once EndTimeUTC is set, so a connection still open is
				// not flagged while its duration keeps growing.
				if(usagePeriodTime.HasValue && (toAnalyze.DurationInMS > _settingsToUse.ConnectionOpenTimeThreshold))
				{
					// usage period ended and the connection was open too long
					toReturn = toAnalyze.CreatedOnUtc;
					var alert = new ConnectionStayedOpenTooLongAlert(_settingsToUse.ConnectionOpenTimeThreshold, toAnalyze.DurationInMS);
					ReportAlert(toAnalyze, alert);
				}
			}

			// 2. check number of commands per connection usage period
			if(_settingsToUse.TooManyCommandsPerUsagePeriodAnalysisEnabled &&  // analysis enabled
				!toAnalyze.HasAlertOfType(AlertType.TooManyCommands) && // no alert present
				 (toAnalyze.NumberOfCommands > _settingsToUse.TooManyCommandsPerUsagePeriodThreshold)) 
			{
				// If both checks fire, both set the same CreatedOnUtc, so the return value is
				// unaffected by which one ran last.
				toReturn = toAnalyze.CreatedOnUtc;
				var alert = new TooManyCommandsPerUsagePeriodAlert(_settingsToUse.TooManyCommandsPerUsagePeriodThreshold, toAnalyze.NumberOfCommands);
				ReportAlert(toAnalyze, alert);
			}
			return toReturn;
		}


		/// <summary>
		/// Performs the actual analysis on the command passed in
		/// </summary>
		/// <param name="toAnalyze">The command to analyze</param>
		/// <param name="workItemType">Work item type.</param>
		/// <returns>createdOnUTC timestamp if an alert was fired, null otherwise</returns>
		private DateTime? PerformCommandAnalysis(Command toAnalyze, RealTimeAnalysisWorkItemType workItemType)
		{
			DateTime? toReturn = null;
			
			// if there's nothing to analyze, return
			if(toAnalyze == null)
			{
				return null;
			}

			// 1. Analyze the time it takes for a command to execute
			if(_settingsToUse.SlowSQLStatementAnalysisEnabled &&   // analysis enabled
				!toAnalyze.HasAlertOfType(AlertType.SlowSQLStatement))  // has no pending alert.
			{
				DateTime? executionTime = toAnalyze.ExecutionEndTimeUTC;
				// Waits for the execution end time, so an unfinished command is never judged on a
				// partial duration.
				if(executionTime.HasValue && (toAnalyze.ExecutionDurationInMS > _settingsToUse.SlowSQLStatementThreshold))
				{
					// command execution ended and was too slow
					toReturn = toAnalyze.CreatedOnUtc;
					var alert = new SlowSQLExecutionAlert(_settingsToUse.SlowSQLStatementThreshold, toAnalyze.ExecutionDurationInMS);
					ReportAlert(toAnalyze, alert);
				}
			}

			// 2. Analyze the time it takes to read from the datareader
			if(_settingsToUse.SlowDataReadTimeAnalysisEnabled &&   // analysis enabled
				!toAnalyze.HasAlertOfType(AlertType.SlowDataRead)) // has no pending alert.
			{
				DateTime? dataReadTime = toAnalyze.DataReaderReadEndTimeUTC;
				if(dataReadTime.HasValue && (toAnalyze.DataReaderReadDurationInMS > _settingsToUse.SlowDataReadTimeThreshold))
				{
					// read from resultset is completed and was too slow
					toReturn = toAnalyze.CreatedOnUtc;
					var alert = new SlowDataReadAlert(_settingsToUse.SlowDataReadTimeThreshold, toAnalyze.DataReaderReadDurationInMS);
					ReportAlert(toAnalyze, alert);
				}
			}
			
			// 3. check number of rows read
			if(_settingsToUse.LargeResultsetAnalysisEnabled && // analysis enabled
					!toAnalyze.HasAlertOfType(AlertType.LargeResultset)) // has no pending alert.
			{
				// only check when reading from the resultset is completed
				if(toAnalyze.DataReaderReadEndTimeUTC.HasValue &&	(toAnalyze.RowsRead > _settingsToUse.LargeResultsetThreshold)) 
				{
					toReturn = toAnalyze.CreatedOnUtc;
					var alert = new LargeResultSetAlert(_settingsToUse.LargeResultsetThreshold, toAnalyze.RowsRead);
					ReportAlert(toAnalyze, alert);
				}
			}
			
			// 4. Check the size of the SQL statement
			if(_settingsToUse.MassiveSQLStatementAnalysisEnabled &&   // analysis enabled
				!toAnalyze.HasAlertOfType(AlertType.MassiveSQLStatement) && // has no pending alert.
				!string.IsNullOrEmpty(toAnalyze.CommandText) && // it's actually set..
				(toAnalyze.CommandText.Length > _settingsToUse.MassiveSQLStatementTreshold))
			{
				toReturn = toAnalyze.CreatedOnUtc;
				var alert = new MassiveSQLStatementAlert(_settingsToUse.MassiveSQLStatementTreshold, toAnalyze.CommandText.Length);
				ReportAlert(toAnalyze, alert);
			}			
			return toReturn;
		}


		/// <summary>
		/// Reports the alert passed in into the modelelement passed in.
		/// </summary>
		/// <param name="toAnalyze">The element to set the alert on.</param>
		/// <param name="alert">To set.</param>
		private void ReportAlert(ModelBase toAnalyze, AlertBase alert)
		{
			if(toAnalyze == null || alert == null)
			{
				return;
			}

			// turn off culling / aging of alert via PreserveAlert
			alert.PreserveAlert = true;
			if(_syncObject == null)
			{
				// With no sync object, the alert is added and the event raised directly on the
				// worker thread.
				toAnalyze.AddAlert(alert, false);
				EventDispatcherSingleton.GetInstance().RaiseElementReceivedAlert(this, toAnalyze);
			}
			else
			{
				// Invoke blocks until the GUI thread has run the delegate. That keeps the alert on
				// the element before the event below is raised, and keeps model changes on the
				// thread that owns the UI.
				_syncObject.Invoke(new SetAlertOnModelElementDelegate(
					(ModelBase element, AlertBase a)=>
					{
						element.AddAlert(a, false);
					}), 
					new object[] { toAnalyze, alert});

				// get the modelEventArgs object via an event raising call
				_syncObject.Invoke(new Action<ModelBase>((ModelBase m)=>
				                                              {
					EventDispatcherSingleton.GetInstance().RaiseElementReceivedAlert(this, m);
				}), new object[]{toAnalyze});

			}

			// Traced after the alert is attached, whichever path was taken.
			TraceHelper.TraceLine(_traceCategory, "Alert '{0}' reported for {1} '{2}'", alert.Type, toAnalyze.ElementType, toAnalyze.SequenceId);
		}
		
	
		/// <summary>
		/// Empties the queue and returns the queue with all elements.
		/// </summary>
		/// <returns></returns>
		private Queue<RealTimeAnalysisWorkItem> GetQueueToProcess()
		{
			lock(_workQueueLock)
			{
				var toReturn = _workQueue;
				_workQueue = new Queue<RealTimeAnalysisWorkItem>();
				return toReturn;
			}
		}


		#region properties
		/// <summary>
		/// Gets the id of the application this analyzer is for.
		/// </summary>
		public Guid ApplicationId
		{
			get { return _applicationInstance.ApplicationInstanceId; }
		}
		#endregion


		#region Nested type: SetAlertOnModelElementDelegate
		/// <summary>
		/// delegate to invoke on the syncobject to set an alert on a model element
		/// </summary>
		private delegate void SetAlertOnModelElementDelegate(ModelBase element, AlertBase alert);
		#endregion
	}
}
