using System;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
	/// <summary>
	/// Class for real-time analysis of data. This class attaches to the listener engine and waits for data to come in.
	/// All added data will be aggregated and used for the analysis in the analysis window. The internal repository
	/// is trimmed according to the predefined interval. 
	/// </summary>
	public class RealTimeViewReceiver : IActivityDataProvider
	{
		#region Class Member Declarations
		/// <summary>
		/// Replaced wholesale by ClearData, so the listener keeps feeding the repository passed to
		/// it in StartListening, not this one.
		/// </summary>
		private Repository _repository;
		private RepositoryDataMap _dataMap;
		private int _intervalLengthInSeconds;
		private bool _enableAutoDataCleanup;
		private bool _isListening;
		private bool _isRecording;
		private DateTime _recordingStartMarkerUtc;
		#endregion

		/// <summary>
		/// The interval length is not checked here; only the IntervalLength setter rejects values
		/// of zero or less.
		/// </summary>
		public RealTimeViewReceiver(int intervalLengthInSeconds)
		{
			InitializeDataStructures();
			_intervalLengthInSeconds = intervalLengthInSeconds;
			_enableAutoDataCleanup = true;		// default
			_isListening = false;
			_isRecording = false;
		}

		/// <summary>
		/// Retrieves the application instance with Guid applicationId
		/// </summary>
		/// <param name="applicationId">Guid to lookup the application instance up for</param>
		/// <returns>ApplicationInstance if it's found, null otherwise</returns>
		public ApplicationInstance GetApplicationInstance(Guid applicationId)
		{
			return _repository.GetApplicationInstance(applicationId);
		}

		/// <summary>
		/// Starts recording of incoming data. Data isn't stored inside the receiver, it's only used to determine the
		/// interval the snapshot will have. 
		/// </summary>
		public void StartRecording()
		{
			// Recording only starts while listening, and a second call during recording keeps the
			// first start marker.
			if(_isListening && !_isRecording)
			{
				_recordingStartMarkerUtc = DateTime.UtcNow;
				_isRecording = true;
			}
		}

		/// <summary>
		/// Stops recording of incoming data and return a snapshot containing all data in the time interval between the call to
		/// StartRecording and StopRecording. 
		/// </summary>
		/// <returns></returns>
		public Snapshot StopRecording()
		{
			// Returns null when not recording, so callers must handle a null snapshot.
			if(!_isRecording)
			{
				return null;
			}
			DateTime endMarkerTime = DateTime.UtcNow;
			// The snapshot takes all data between the start marker and now, both in UTC; the
			// receiver itself keeps nothing extra for it.
			Snapshot toReturn = CreateSnapshotFromRange(_recordingStartMarkerUtc, endMarkerTime);
			_isRecording = false;
			return toReturn;
		}

		/// <summary>
		/// Gets the minimum DateTime of all data actually present in this receiver. All DateTimes return are in LTZ.
		/// </summary>
		/// <returns>DateTime with the minimum DateTime</returns>
		public DateTime GetMinimumDateTimeLTZ()
		{
			// the min is now - interval, if autocleanup is disabled, use a maximum of 60 seconds, in that case the min is now - 60s 
			int intervalLength = this.IntervalLength;
			// With auto cleanup off, the reported window is fixed at 60 seconds even though
			// nothing is trimmed.
			if(!this.EnableAutoCleanup)
			{
				intervalLength = 60;
			}
			// Local time, unlike the UTC markers used for recording and trimming. With a 30 second
			// interval at 12:00:30 this returns 12:00:00.
			return DateTime.Now.AddSeconds(0 - intervalLength);
		}
		
		/// <summary>
		/// Gets the maximum DateTime of all data actually present in this receiver. All DateTimes return are in LTZ.
		/// </summary>
		/// <returns>DateTime with the maximum DateTime, which is always now in this class</returns>
		public DateTime GetMaximumDateTimeLTZ()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// Creates a new snapshot for use in the application. Utility method.
		/// </summary>
		/// <param name="rangeStartUtc">DateTime which defines the start of the interval we're interested in. </param>
		/// <param name="rangeEndUtc">DateTime which defines the end of the interval we're interested in. </param>
		/// <returns>A new snapshot with all data of this receiver sifted out by rangeStartUtc and rangeEndUtc.</returns>
		internal Snapshot CreateSnapshotFromRange(DateTime rangeStartUtc, DateTime rangeEndUtc)
		{
			// Copies only the matching data, so the snapshot stays intact when the live repository
			// is trimmed later.
			Repository repositoryCopyWithDataMatchingTheInterval = _repository.CopyDataInIntervalToNewRepository(rangeStartUtc, rangeEndUtc);
			Snapshot toReturn = CoreStateSingleton.GetInstance().CreateNewSnapshot(repositoryCopyWithDataMatchingTheInterval);
			toReturn.SetRecordingInterval(rangeStartUtc, rangeEndUtc);
			return toReturn;
		}
		
		/// <summary>
		/// Starts listening to the listener and starts receiving and recording data.
		/// </summary>
		internal void StartListening()
		{
			Listener.GetInstance().StartListening(_repository);
			_isListening = true;
		}
		
		/// <summary>
		/// Stop listening to the listener, will stop receiving data.
		/// </summary>
		internal void StopListening()
		{
			Listener.GetInstance().StopListening(_repository);
			_isListening = false;
		}

		/// <summary>
		/// Clears all received data
		/// </summary>
		internal void ClearData()
		{
			// Only swaps in new structures; the listening and recording flags stay as they are.
			InitializeDataStructures();
		}

		/// <summary>
		/// Adds the model element contained in the message received to the repository of this receiver, if it's not yet there. Source data for
		/// the message will be the listener.
		/// </summary>
		/// <typeparam name="T">Type of the model element.</typeparam>
		/// <param name="message">The message containing the model element.</param>
		internal void AddToDataMap<T>(ModelEventArgs<T> message) where T: ModelBase
		{
			// A null message or value is ignored without error.
			if(message == null || message.Value == null)
			{
				return;
			}
			// Other element types, such as ApplicationInstance, are not added to the data map.
			switch(message.Value.ElementType)
			{
				case ModelElementType.Command:
					_dataMap.AddCommand(message.Value as Command);
					break;
				case ModelElementType.Connection:
					_dataMap.AddConnection(message.Value as Connection);
					break;
				case ModelElementType.ConnectionUsagePeriod:
					_dataMap.AddConnectionUsagePeriod(message.Value as ConnectionUsagePeriod);
					break;
				case ModelElementType.Transaction:
					_dataMap.AddTransaction(message.Value as Transaction);
					break;
			}
		}


		/// <summary>
		/// trim the repositories according to the interval length. Doesn't trim anything if enablecleanup is false or isPaused is true. 
		/// </summary>
		/// <param name="isPaused">bool indicating if the listener is paused, which means no data is received. </param>
		internal void UpdateInterval(bool isPaused)
		{
			// The aggregate tick runs on every call, even when paused or with cleanup off.
			_dataMap.DoAggregateTick();
			if(_enableAutoDataCleanup && (!isPaused))
			{
				// Anything older than now minus the interval is dropped, e.g. 120 seconds keeps
				// the last two minutes.
				DateTime minimumDateTimeUtc = DateTime.UtcNow.AddSeconds(0 - _intervalLengthInSeconds);
				// Both the data map and the repository are trimmed to the same UTC boundary so
				// they stay in step.
				_dataMap.UpdateInterval(minimumDateTimeUtc);
				_repository.UpdateInterval(minimumDateTimeUtc);
			}
		}

		/// <summary>
		/// initializes the datastructure needed for this class
		/// </summary>
		private void InitializeDataStructures()
		{
			// Both structures are created together; ClearData relies on this to reset everything
			// at once.
			_repository = new Repository(true, true);
			_dataMap = new RepositoryDataMap(true);
		}

		#region Class Property Definition
		public IRepositoryDataMap DataMap
		{
			get { return _dataMap;}
		}

		public int IntervalLength
		{
			get { return _intervalLengthInSeconds; }
			// Must be greater than zero; zero or a negative value throws.
			internal set 
			{ 
				if(value <= 0)
				{
					throw new ArgumentOutOfRangeException("Value can't be smaller or equal to 0");
				}
				_intervalLengthInSeconds = value; 
			}
		}

		public bool EnableAutoCleanup
		{
			get { return _enableAutoDataCleanup; }
			set { _enableAutoDataCleanup = value;}
		}

		/// <summary>
		/// returns true if recording is active, false if not.
		/// </summary>
		public bool IsRecording
		{
			get { return _isRecording;}
		}

		/// <summary>
		/// Returns true if listening to the listener is active (recording or not), false if not.
		/// </summary>
		public bool IsListening
		{
			get { return _isListening; }
		}
		#endregion
	}
}
