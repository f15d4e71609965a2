namespace BRINENOR.Tools.OrmProfiler.Client.Cli.Shared
{
	using System;
	using System.ServiceModel;
	using System.Threading;
	using BRINENOR.Tools.OrmProfiler.Client.Core;

	/// <summary>
	/// Class which takes care of the core logic of the interactions between the CLI and the profiler engine.
	/// The management of the engine is achieved via a WCF connection (see <see cref="SnapshotManager"/>) and
	/// launching Stop/Start commands here.
	/// 
	/// Note: this class assumes a single session profiling in mind, it doesn't support arbitrary number of
	/// profilers running in parallel.
	/// </summary>
	/// <seealso cref="BRINENOR.Tools.OrmProfiler.Client.Cli.Shared.IContract" />
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
	public class CliCore : IContract
	{
		/// <summary>
		/// The snapshot variable.
		/// </summary>
		private Snapshot _snapshot;

		/// <summary>
		/// The destination folder variable.
		/// </summary>
		private string _destinationFolder;

		/// <summary>
		/// Timer which starts up when the Stop signal should be sent due to the set execution period being up.
		/// </summary>
		private Timer _stopTimer;

		/// <summary>
		/// Starts the profiling session.
		/// </summary>
		/// <param name="settingsFile">The settings file for filtering purposes.</param>
		/// <param name="destinationFolder">The destination folder (where to save the file)</param>
		/// <param name="stopPeriodInMS">The stop period in milliseconds. If -1, no limit is set.</param>
		/// <param name="message">The response message</param>
		/// <returns>True if the session started succesfully, false otherwise</returns>
		public bool Start(string settingsFile, string destinationFolder, int stopPeriodInMS, out string message)
		{
			message = string.Empty;

			// The snapshot is created only once per session; after a successful Stop it is reset
			// to null, so the next Start reads the settings file again. While a snapshot exists, a
			// different settingsFile passed to Start is ignored.
			if(_snapshot == null)
			{
				_snapshot = SnapshotManager.CreateSnapshot(settingsFile);
			}
			// A snapshot that was stopped but not saved (empty, or filtered to empty) is kept and
			// recorded into again on the next Start.
			if (_snapshot.State == SnapshotState.Recording)
			{
				message = "A profiling session is already running.";
				return false;
			}
			// Stored here because Stop takes no folder argument and the timer callback needs the
			// value later.
			this._destinationFolder = destinationFolder;
			_snapshot.Record();			
			// Only -1 means no limit; any other value is passed straight to the timer as its due
			// time.
			if(stopPeriodInMS != -1)
			{
				StartTimer(stopPeriodInMS);
			}
			return true;
		}

		/// <summary>
		/// Starts the stop period timer which is used to initiate the stopping of the profiling session
		/// after stopPeriodInMS number of milliseconds.
		/// </summary>
		/// <param name="stopPeriodInMS">The stop period in ms.</param>
		private void StartTimer(int stopPeriodInMS)
		{
			// The period is set to Timeout.Infinite, so the callback fires once after
			// stopPeriodInMS.
			_stopTimer = new Timer(state =>
			{
				// when we get here it means it's time to stop, we don't want more messages to come which would
				// trip up, imo, a traceview session, so first dispose the timer, then call Stop. Also, we want
				// to exit the application explicitly after stopping the profiler. 
				_stopTimer.Dispose();
				string message;
				// Stop runs on a thread-pool thread here, outside the WCF single-concurrency
				// dispatch, so it can overlap a client-issued Stop.
				Stop(out message);
				Console.WriteLine(message);
				Console.WriteLine("Profiler Stopped.");
				// exit with exit code 0 which indicates success
				Environment.Exit(0);
			}, null, stopPeriodInMS, Timeout.Infinite);
		}

		/// <summary>
		/// Stops the profiling session.
		/// </summary>
		/// <param name="message">The response message</param>
		/// <returns>True if the session stopped successfully, false otherwise</returns>
		public bool Stop(out string message)
		{
			if(_stopTimer != null)
			{
				_stopTimer.Dispose();
			}
			// A snapshot that has been created but never recorded into also reaches the checks
			// below.
			if(_snapshot == null || _snapshot.State == SnapshotState.Idle)
			{
				message = "There's no profiling session running.";
				return false;
			}
			_snapshot.Stop();
			if(_snapshot.IsEmpty)
			{
				message = "The snapshot is empty. No message was received from the profiled application.";
				return false;
			}
			// Emptiness is checked both before and after filtering so the message can say whether
			// nothing arrived or the filters removed everything.
			_snapshot.ApplyFilters();
			if(_snapshot.IsEmpty)
			{
				message = "The snapshot is empty. The specified filtering has turned the snapshot empty.";
				return false;
			}
			bool toReturn = SnapshotManager.SaveSnapshot(_snapshot, this._destinationFolder, out message);
			// Reset only after a save attempt, whether it succeeded or failed, so a later Start
			// builds a fresh snapshot from its settings file.
			_snapshot = null;
			return toReturn;
		}
	}

}
