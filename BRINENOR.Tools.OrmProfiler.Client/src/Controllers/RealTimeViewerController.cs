using System;
using System.ComponentModel;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Controls;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Controllers
{
	/// <summary>
	/// Controller class for the RealTimeViewer form.
	/// </summary>
	internal class RealTimeViewerController : IDisposable
	{
		#region Class Events

		public event EventHandler QueuesProcessed;
		public event EventHandler RefreshGraphsTick;
		public event EventHandler DataCleared;

		#endregion

		#region Class member declarations
		private RealTimeEventProcessor _eventProcessor;
		private ISynchronizeInvoke _syncObject;
		private bool _isDisposed;
		private RealTimeViewReceiver _receiver;
		private RealTimeAnalyzerController _realTimeAnalyzerController;
		#endregion

		#region Constructor

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="syncObject">Object to use to synchronize calls over the GUI thread.</param>
		/// <param name="receiver">RealTimeViewReceiver instance to use to receive events over.</param>
		/// <param name="applicationRegistrationFunc">Func which is called when a new application has been registered.</param>
        internal RealTimeViewerController(ISynchronizeInvoke syncObject, RealTimeViewReceiver receiver, Action<ModelEventArgs<ApplicationInstance>> applicationRegistrationFunc)
		{
			_syncObject = syncObject;
			_receiver = receiver;
            // The processor shares the same sync object and receiver, so its events arrive
            // marshalled over the GUI thread that owns syncObject.
            _eventProcessor = new RealTimeEventProcessor(_syncObject, _receiver);
			_eventProcessor.AddRealTimeEventSubscriberRegistrationFunc(applicationRegistrationFunc);
			// Processor events are re-raised with this controller as sender, so listeners only
			// need to subscribe here and never see the processor itself.
			_eventProcessor.QueuesProcessed += _eventProcessor_QueuesProcessed;
			_eventProcessor.RefreshGraphsTick += _eventProcessor_RefreshGraphsTick;
			_eventProcessor.DataCleared += _eventProcessor_DataCleared;
			// Created after the processor because it takes the processor as an argument; it is
			// disposed before the processor for the same reason.
			_realTimeAnalyzerController = new RealTimeAnalyzerController(_syncObject, _receiver, _eventProcessor);
		}

		#endregion

		/// <summary>
		/// Disposes the object
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed before disposing; the class has no finalizer, so this
			// only keeps the standard pattern intact.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		/// <summary>
		/// Registers the passed in RealTimeApplicationViewer so events raised are sent to the viewer control.
		/// </summary>
		/// <param name="toRegister">ToRegister.</param>
		internal void RegisterRealTimeApplicationViewer(RealTimeApplicationViewer toRegister)
		{
			_eventProcessor.RegisterIRealTimeEventSubscriber(toRegister);
		}


		/// <summary>
		/// Handles the event triggered when the pause/run button is pressed
		/// </summary>
		internal void HandlePauseRunToggle()
		{
			_eventProcessor.TogglePauseRun();
		}


		/// <summary>
		/// Handles the event triggered when the Record/Stop button is hit
		/// </summary>
		internal void HandleRecordStopToggle()
		{
			// Recording is toggled on the receiver's state, not on IsRecording, which reads the
			// processor; the two are kept apart here.
			if(_receiver.IsRecording)
			{
				// stop
                var recordedSnapshot = _receiver.StopRecording();
				// The stopped recording is passed on with deep cloning requested, so filtering and
				// analysis work on a copy of the recorded repository.
				GuiStateSingleton.GetInstance().GuiController.PerformGuidedFilteringAndAnalyzingSnapshot(recordedSnapshot, true);
			}
			else
			{
				// start recording
				_receiver.StartRecording();
			}
		}


		/// <summary>
		/// Handles the event triggered when create snapshot button is hit.
		/// </summary>
		/// <param name="rangeStartLTZ">Range start, local time zone time (ltz). This is used when stopped</param>
		/// <param name="rangeEndLTZ">Range end, local time zone time (ltz). This is used when not stopped.</param>
		internal void HandleCreateSnapshotFromRange(DateTime rangeStartLTZ, DateTime rangeEndLTZ)
		{
            // The receiver takes UTC bounds, so both local-time range ends are converted first;
            // for example 14:00 local at UTC+2 becomes 12:00 UTC.
            var createdSnapshot = _receiver.CreateSnapshotFromRange(rangeStartLTZ.ToUniversalTime(), rangeEndLTZ.ToUniversalTime());
			GuiStateSingleton.GetInstance().GuiController.PerformGuidedFilteringAndAnalyzingSnapshot(createdSnapshot, true);
			// snapshot created, now open filtering / analysis wizard with the created snapshot. When that's done, the snapshot is opened in
            // the Actual Data Analyzer.
		}


		/// <summary>
		/// Clears all model and analysis data on the controlled controls.
		/// </summary>
		internal void ClearData()
		{
			// The analyzer is cleared before the processor, which raises DataCleared while
			// clearing; listeners then see analysis data already gone.
			_realTimeAnalyzerController.ClearData();
			_eventProcessor.ClearData();
		}


		/// <summary>
		/// Cleans up all resources.
		/// </summary>
		internal void CleanUpAfterClose()
		{
			// Only stops the receiver listening; the processor and analyzer stay alive until
			// Dispose.
			_receiver.StopListening();
		}


        /// <summary>
        /// Disposes the object
        /// </summary>
        private void Dispose(bool dispose)
        {
            // The flag makes a second Dispose a no-op, so the owned controllers are disposed only
            // once.
            if(dispose && !_isDisposed)
            {
				_realTimeAnalyzerController.Dispose();
				_eventProcessor.Dispose();
				_isDisposed = true;
            }
        }


		private void _eventProcessor_DataCleared(object sender, EventArgs e)
		{
			DataCleared.RaiseEvent(this);
		}


		private void _eventProcessor_RefreshGraphsTick(object sender, EventArgs e)
		{
			RefreshGraphsTick.RaiseEvent(this);
		}


		private void _eventProcessor_QueuesProcessed(object sender, EventArgs e)
		{
			QueuesProcessed.RaiseEvent(this);
		}


		#region Class property declarations

		/// <summary>
		/// Gets a value indicating whether this instance is paused.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is paused; otherwise, <c>false</c>.
		/// </value>
		internal bool IsPaused 
		{
			get { return _eventProcessor.IsPaused; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is recording.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is recording; otherwise, <c>false</c>.
		/// </value>
		internal bool IsRecording
		{
			get { return _eventProcessor.IsRecording; }
		}

		#endregion
	}
}
