namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.IO.Compression;
	using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
	using BRINENOR.Tools.OrmProfiler.Shared;

	[Serializable]
	public class Snapshot
	{
		#region Class Member Declarations
		private Repository _repository;
		private SnapshotState _state;
		private DateTime _startedOnUTC;
		private DateTime _endedOnUTC;
		private FilteringSettings _filteringSettings;
		private AnalysisSettings _analysisSettings;
		[NonSerialized]
		private string _filename;
		[NonSerialized]
		private Dictionary<ProgressCallBack, object> _callBacks;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public Snapshot() : this(new FilteringSettings(), new AnalysisSettings())
		{
		}


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="analysisSettings">analysis settings for this snapshot</param>
		public Snapshot(AnalysisSettings analysisSettings)
			: this(new FilteringSettings(), analysisSettings)
		{
		}


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="filteringSettings">filtering settings for this snapshot</param>
		public Snapshot(FilteringSettings filteringSettings)
			: this(filteringSettings, new AnalysisSettings())
		{
		}


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="filteringSettings">filtering settings for this snapshot</param>
		/// <param name="analysisSettings">analysis settings for this snapshot</param>
		public Snapshot(FilteringSettings filteringSettings, AnalysisSettings analysisSettings)
			: this(filteringSettings, analysisSettings, new Repository())
		{
		}


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="filteringSettings">filtering settings for this snapshot</param>
		/// <param name="analysisSettings">analysis settings for this snapshot</param>
		/// <param name="repository">Repository to use internally</param>
		internal Snapshot(FilteringSettings filteringSettings, AnalysisSettings analysisSettings, Repository repository)
		{
			ArgumentVerifier.CantBeNull(filteringSettings, "filteringSettings");
			ArgumentVerifier.CantBeNull(analysisSettings, "analysisSettings");
			ArgumentVerifier.CantBeNull(repository, "repository");
			_filteringSettings = filteringSettings;
			_analysisSettings = analysisSettings;
			_startedOnUTC = DateTime.UtcNow;
			_state = SnapshotState.Idle;
			_callBacks = new Dictionary<ProgressCallBack, object>();
			_repository = repository;
		}


		/// <summary>
		/// Saves the snapshot to a file, with the filename specified. 
		/// </summary>
		/// <param name="filename">The filename to save to</param>
		/// <param name="error">an error message, in case the save failed, otherwise string.empty</param>
		/// <returns>true if successful, false otherwise</returns>
		public bool SaveToFile(string filename, out string error)
		{
			if(string.IsNullOrEmpty(filename))
			{
				error = "Filename is empty";
				return false;
			}
			error = string.Empty;
			if(File.Exists(filename) && ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
			{
				error = string.Format("File with name '{0}' exists and is marked as read-only. Snapshot can't be saved to this file.", filename);
				return false;
			}
			// create directory if it's not there.
			var directoryName = Path.GetDirectoryName(filename);
			if((directoryName.Length > 0) && !Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			Stream fs = null;
			try
			{
				fs = new FileStream(filename, FileMode.Create);
				var deflateStream = new DeflateStream(fs, CompressionMode.Compress, true);
				var bf = new BinaryFormatter();
				bf.Serialize(deflateStream, this);
				deflateStream.Close();
				_filename = filename;
				return true;
			}
			catch(DirectoryNotFoundException)
			{
				error="The path specified for this project is not found. Save can't continue.";
				return false;
			}
			catch(Exception ex)
			{
				// generic error
				error=string.Format("Exception occured during save: '{0}' with message '{1}'", ex.GetType().Name, ex.Message);
				return false;
			}
			finally
			{
				if(fs != null)
				{
					fs.Close();
					fs.Dispose();
				}
			}
		}


		/// <summary>
		/// Static method to load an Snapshot from a file, specified by the filename
		/// </summary>
		/// <param name="filename">The filename to load from</param>
		/// <param name="error">an error message, in case the save failed, otherwise string.empty</param>
		/// <returns>Loaded repository instance or null on file not found/error</returns>
		public static Snapshot LoadSnapshotFromFile(string filename, out string error)
		{
			Snapshot toReturn = null;
			error = string.Empty;
			try
			{
				if(File.Exists(filename))
				{
					Stream fs = null;
					if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						// to avoid " file in use by another process"
						fs = new MemoryStream(File.ReadAllBytes(filename));
					}
					else
					{
						fs = new FileStream(filename, FileMode.Open);
					}
					if(fs != null)
					{
						var deflateStream = new DeflateStream(fs, CompressionMode.Decompress, true);
						var bf = new BinaryFormatter();
						bf.Binder = new KnownTypesBinder();
						toReturn = bf.Deserialize(deflateStream) as Snapshot;
						deflateStream.Close();
						deflateStream.Dispose();
						fs.Close();
						fs.Dispose();
						toReturn.Filename = filename;
					}
				}
				else
				{
					error = string.Format("File with name '{0}' not found.", filename);
				}
				return toReturn;
			}
			catch(Exception ex)
			{
				error=string.Format("Exception occured during load: '{0}' with message '{1}'", ex.GetType().Name, ex.Message);
				if(ex.InnerException!=null)
				{
					error += string.Format("Inner Exception: '{0}' with message '{1}'", ex.InnerException.GetType().Name, ex.InnerException.Message);
				}

				return null;
			}
		}


		/// <summary>
		/// Starts the recording of the snapshot.
		/// </summary>
		public void Record()
		{
			if(_state != SnapshotState.Idle)
			{
				return;
			}
			_state = SnapshotState.Recording;
			Listener.GetInstance().StartListening(_repository);
		}


		/// <summary>
		/// Stops recording of the snapshot
		/// </summary>
		public void Stop()
		{
			if(_state != SnapshotState.Recording)
			{
				return;
			}
			_endedOnUTC = DateTime.UtcNow;
			_state = SnapshotState.Idle;
			Listener.GetInstance().StopListening(_repository);
		}

		
		/// <summary>
		/// Returns current repository. Will throw if the snapshot is in recording mode, 
		/// otherwise returns the repository (could be empty).
		/// It is important to have the repository for the client app, instead of have the 
		/// Snapshot object to expose all properties Repository knows about, effecively
		/// making it a clutter of methods and properties. 
		/// </summary>
		/// <returns>instance of the repository contained in this snapshot</returns>
		/// <remarks>don't use in visitors!</remarks>
		public Repository GetRepository()
		{
			if(_state == SnapshotState.Recording)
			{
				throw new System.InvalidOperationException("Snapshot is still recording and the repository is therefore inaccessible.");
			}
			return _repository;
		}


		/// <summary>
		/// Applies the current filters set to this snapshot on the data set it contains.
		/// </summary>
		public void ApplyFilters()
		{
			if(_filteringSettings==null)
			{
				return;
			}

			CallTaskStartHandler("Applying filters...");
			CallSubTaskInitHandler(11);
			CallSubTaskStartHandler("Filtering on 'Application name'...");
			FilterByApplicationName();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Database type'...");
			FilterByDBType();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Connection string'...");
			FilterByConnectionString();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Command execution type'...");
			FilterByCommandExecutionType();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Command type'...");
			FilterByCommandType();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Query text'...");
			FilterByQueryText();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Database object name'...");
			FilterByTargetDatabaseObject();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Stacktrace fragment (all)'...");
			FilterByStackTrace();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Stacktrace fragment (declaring type)'...");
			FilterByStackTraceDeclaringType();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Stacktrace fragment (filename)'...");
			FilterByStackTraceFileName();
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Filtering on 'Stacktrace fragment (method name)'...");
			FilterByStackTraceMethodName();
			CallSubTaskCompletedHandler();
			CallTaskCompletedHandler();
		}


		/// <summary>
		/// Applies the current analysis settings to this snapshot set.
		/// </summary>
		/// <exception cref="InvalidOperationException">when there isn't a license</exception>
		/// <exception cref="NotSupportedException">When the license has expired, analyis is not allowed anymore
		/// and is thrown along the 'License has expired' dialog</exception>
		public void ApplyAnalysis()
		{
			if(!CoreStateSingleton.GetInstance().ReVerifyLicense(null, null, null))
			{
				throw new InvalidOperationException("License not found / not loaded. Can't apply analysis without a valid license file.");
			}
			if(_analysisSettings == null)
			{
				return;
			}

			// create information gatherer
			var informationGatherer = new GenericInformationGatherer();
			foreach(var appInstance in _repository.Applications)
			{
				informationGatherer.Handle(appInstance);
			}
			informationGatherer.ResetAlerts();
			CallTaskStartHandler("Applying analysis");
			CallSubTaskInitHandler(18);
			CallSubTaskStartHandler("Analyzing for 'Slow transactions'...");
			AnalyzeForSlowTransactions(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Connections which stayed open too long'...");
			AnalyzeForConnectionsOpenTime(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Non-disposed connections'...");
			AnalyzeForConnectionNotDisposed(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Idling connections'...");
			AnalyzeForConnectionIdleTooLong(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Too many commands'...");
			AnalyzeForTooManySQLStatements(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Slow SQL statements'...");
			AnalyzeForSlowCommandExecution(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Slow Data Read/Consumption'...");
			AnalyzeForSlowDataReads(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Large Resultset'...");
			AnalyzeForLargeResultSet(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Deletes in a loop'...");
			AnalyzeForDeletesInLoop(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Updates in a loop'...");
			AnalyzeForUpdatesInLoop(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Select N+1'...");
			AnalyzeForSelectNplus1(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Select N+1 across connections'...");
			AnalyzeForSelectNplus1AcrossConnections(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Selects in a loop'...");
			AnalyzeForSelectsInLoop(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Multi-threaded connection usage'...");
			AnalyzeForMultiThreadedConnections(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Command outside a transaction'...");
			AnalyzeForCommandOutsideTransaction(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Parameter size fluctuation'...");
			AnalyzeForParameterSizeFluctation(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'DML without transaction'...");
			AnalyzeForDMLWithoutTransaction(informationGatherer);
			CallSubTaskCompletedHandler();
			CallSubTaskStartHandler("Analyzing for 'Massive SQL statements'...");
			AnalyzeForMassiveSQLStatements(informationGatherer);
			CallSubTaskCompletedHandler();
			CallTaskCompletedHandler();
		}


		/// <summary>
		/// Clones in memory the repository contained by this snapshot, by making a deep clone and
		/// replacing the current repository reference with a deep clone. 
		/// </summary>
		internal void DeepCloneContainedRepository()
		{
			CallTaskStartHandler("Creating repository...");
			using(var memStream = new MemoryStream())
			{
				var binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(memStream, _repository);
				memStream.Seek(0, SeekOrigin.Begin);
				_repository = (Repository)binaryFormatter.Deserialize(memStream);
				memStream.Close();
			}
			CallTaskCompletedHandler();
		}


		/// <summary>
		/// Sets the start and stop recording points. Used by the editor to set the correct time for the query profiler.
		/// </summary>
		/// <param name="startUtc">The start UTC.</param>
		/// <param name="stopUtc">The stop UTC.</param>
		internal void SetRecordingInterval(DateTime startUtc, DateTime stopUtc)
		{
			_startedOnUTC = startUtc;
			_endedOnUTC = stopUtc;
		}


		#region Analysis methods
		/// <summary>
		/// Analyzes for connections which stayed open too long. 
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForConnectionsOpenTime(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.ConnectionOpenTimeAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var usagePeriodsWhichStayedOpenTooLong = (from u in informationGatherer.GetAllUsagePeriods(false)
													  where u.EndTimeUTC.HasValue && u.DurationInMS > _analysisSettings.ConnectionOpenTimeThreshold
													  select u);
			foreach(var usagePeriod in usagePeriodsWhichStayedOpenTooLong)
			{
				usagePeriod.AddAlert(new ConnectionStayedOpenTooLongAlert(_analysisSettings.ConnectionOpenTimeThreshold, usagePeriod.DurationInMS));
			}
		}


		/// <summary>
		/// Analyzes for slow transactions.
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForSlowTransactions(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.SlowTransactionTimeAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var slowTransactions = from t in informationGatherer.GetAllTransactions(false)
									  where t.EndTimeUTC.HasValue && t.ElapsedTimeMS > _analysisSettings.SlowTransactionTimeThreshold
					select t;
			foreach(var transaction in slowTransactions)
			{
				transaction.AddAlert(new SlowTransactionAlert(_analysisSettings.SlowTransactionTimeThreshold, transaction.ElapsedTimeMS));
			}
		}


		/// <summary>
		/// Analyzes for massive SQL statements.
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForMassiveSQLStatements(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.MassiveSQLStatementAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var massiveCommandStatements = from c in informationGatherer.GetAllCommands(false)
											where (!string.IsNullOrEmpty(c.CommandText)) && (c.CommandText.Length > _analysisSettings.MassiveSQLStatementTreshold)
					select c;
			foreach(var command in massiveCommandStatements)
			{
				command.AddAlert(new MassiveSQLStatementAlert(_analysisSettings.MassiveSQLStatementTreshold, command.CommandText.Length));
			}
		}


		/// <summary>
		/// Analyzes for connections which haven't been disposed (still holding open connections).
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForConnectionNotDisposed(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.ConnectionNotDisposedAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var connectionsNotDisposed = from c in informationGatherer.GetAllConnections(false)
											where !c.IsDisposed
					 select c;
			foreach(var connection in connectionsNotDisposed)
			{
				connection.AddAlert(new UndisposedConnectionAlert());
			}
		}


		/// <summary>
		/// Analyzes for usage periods in which too many metrics where issued.
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForTooManySQLStatements(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.TooManyCommandsPerUsagePeriodAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var threshold = _analysisSettings.TooManyCommandsPerUsagePeriodThreshold;
			if(threshold < 0)
			{
				threshold = 0;
			}
			var usagePeriodsWithTooMuchCommands = from up in informationGatherer.GetAllUsagePeriods(false)
												  where informationGatherer.GetAllCommandsForUsagePeriod(up, false).Count() > threshold
					  select up;
			foreach(var up in usagePeriodsWithTooMuchCommands)
			{
				up.AddAlert(new TooManyCommandsPerUsagePeriodAlert(threshold, informationGatherer.GetAllCommandsForUsagePeriod(up, false).Count()));
			}
		}


		/// <summary>
		/// Analyzes for connections which wasted significant time being idle untill they were closed. 
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForConnectionIdleTooLong(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.ConnectionIdleTooLongAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var threshold = _analysisSettings.ConnectionIdleTooLongThreshold;
			if(threshold < 0)
			{
				threshold = 0;
			}
			var usagePeriodsForConnectionsIdleTooLong = (from up in informationGatherer.GetAllUsagePeriods(false)
														 where (up.DurationInMS - informationGatherer.GetUsagePeriodUsageTimeInMS(up.UsagePeriodId)) > threshold
						 select up);
			foreach(var up in usagePeriodsForConnectionsIdleTooLong)
			{
				up.AddAlert(new ConnectionIdleTooLongAlert(threshold, up.DurationInMS - informationGatherer.GetUsagePeriodUsageTimeInMS(up.UsagePeriodId)));
			}
		}


		/// <summary>
		/// Analyzes for commands that take a long time to execute
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForSlowCommandExecution(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.SlowSQLStatementAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var threshold = _analysisSettings.SlowSQLStatementThreshold;
			if(threshold < 0)
			{
				threshold = 0;
			}
			var slowCommands = (from c in informationGatherer.GetAllCommands(false)
								where c.ExecutionDurationInMS > threshold
			   select c);
			foreach(var command in slowCommands)
			{
				command.AddAlert(new SlowSQLExecutionAlert(threshold, command.ExecutionDurationInMS));
			}
		}


		/// <summary>
		/// Analyzes for slow datareads
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForSlowDataReads(GenericInformationGatherer informationGatherer)
		{if(!_analysisSettings.SlowDataReadAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var threshold = _analysisSettings.SlowDataReadTimeThreshold;
			if(threshold < 0)
			{
				threshold = 0;
			}
			var slowDataReadCommands = (from c in informationGatherer.GetAllCommands(false)
										where c.DataReaderReadDurationInMS > threshold
			   select c);
			foreach(var command in slowDataReadCommands)
			{
				command.AddAlert(new SlowDataReadAlert(threshold, command.DataReaderReadDurationInMS));
			}
		}


		/// <summary>
		/// Analyzes for Large resultsets
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForLargeResultSet(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.LargeResultsetAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var threshold = _analysisSettings.LargeResultsetThreshold;
			if(threshold < 0)
			{
				threshold = 0;
			}
			var largeResultSetCommands = (from c in informationGatherer.GetAllCommands(false)
										  where c.RowsRead > threshold
			   select c);
			foreach(var command in largeResultSetCommands)
			{
				command.AddAlert(new LargeResultSetAlert(threshold, command.RowsRead));
			}
		}


		/// <summary>
		/// Analyzes for deletes in a loop
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForDeletesInLoop(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.DeletesInLoopAnalysisEnabled)
			{
				return;
			}
			AnalyzeCommandsInLoop(informationGatherer, _analysisSettings.DeletesInLoopThreshold, "DELETE", (command, threshold, actualValue) => command.AddAlert(new DeletesInLoopAlert(threshold, actualValue)));
		}


		/// <summary>
		/// Analyzes for updates in a loop
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForUpdatesInLoop(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.UpdatesInLoopAnalysisEnabled)
			{
				return;
			}
			AnalyzeCommandsInLoop(informationGatherer, _analysisSettings.UpdatesInLoopThreshold, "UPDATE", (command, threshold, actualValue) => command.AddAlert(new UpdatesInLoopAlert(threshold, actualValue)));
		}


		/// <summary>
		/// Analyzes for commands in a loop, where commands are segmented by text and inner call trace. 
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		/// <param name="threshold">The threshold.</param>
		/// <param name="commandTextStartsWith">The command text starts with.</param>
		/// <param name="alertAction">The alert action.</param>
		private void AnalyzeCommandsInLoop(GenericInformationGatherer informationGatherer, int threshold, string commandTextStartsWith, Action<Command, int, int> alertAction)
		{
			ValidateStateForProcessing();
			var usagePeriods=informationGatherer.GetAllUsagePeriods(false);
			commandTextStartsWith = commandTextStartsWith.ToUpper();
			foreach(var up in usagePeriods)
			{
				var loopingCommandGroups = from c in informationGatherer.GetAllCommandsForUsagePeriod(up, true)
										   where (c.TypeOfCommand == CommandType.Text) && (c.ExecutionType == CommandExecutionType.ExecuteNonQuery) && (c.CommandText.ToUpper().StartsWith(commandTextStartsWith))
										   group c by new { c.CommandText, CallTraceHash = c.GetExecCallTrace().GetHashCode() } into g
										   where g.Count() > threshold
					   select g;
				
				foreach(var loopingCommandGroup in loopingCommandGroups)
				{
					var actualValue = loopingCommandGroup.Count();
					foreach(var command in loopingCommandGroup)
					{
						alertAction(command, threshold, actualValue);
					}
				}
			}
		}


		/// <summary>
		/// Analyzes for Selects in a loop
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForSelectsInLoop(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.SelectsInLoopAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var threshold = _analysisSettings.SelectsInLoopThreshold;
			var usagePeriods = informationGatherer.GetAllUsagePeriods(false);
			foreach(var up in usagePeriods)
			{
				var loopingCommandGroups = from c in informationGatherer.GetAllCommandsForUsagePeriod(up, true)
										   where (c.TypeOfCommand == CommandType.Text) && (c.ExecutionType == CommandExecutionType.ExecuteReader)
										   group c by new { c.CommandText, CallTraceHash = c.GetExecCallTrace().GetHashCode() } into g
										   where g.Count() > threshold
					   select g;
				foreach(var loopingCommandGroup in loopingCommandGroups)
				{
					var actualValue = loopingCommandGroup.Count();
					foreach(var command in loopingCommandGroup)
					{
						if(!command.HasAlertOfType(AlertType.SelectNPlus1))
						{
							command.AddAlert(new SelectsInLoopAlert(threshold, actualValue));
						}
					}
				}
			}
		}


		/// <summary>
		/// Analyzes for Selects in a loop and adds alerts for the looping commands
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForSelectNplus1(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.SelectNPlus1AnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			var usagePeriods = informationGatherer.GetAllUsagePeriods(false);
			foreach(var up in usagePeriods)
			{
				foreach(var command in informationGatherer.GetAllCommandsForUsagePeriod(up, true).Where(c => (c.ExecutionType == CommandExecutionType.ExecuteReader) && (c.RowsRead > 1)))
				{
					var localCommand = command;
					var loopingCommandGroups = from c in informationGatherer.GetAllCommandsForUsagePeriod(up, true)
											   where (c.TypeOfCommand == CommandType.Text) && (c.ExecutionType == CommandExecutionType.ExecuteReader) && (c.SequenceId > localCommand.SequenceId)
											   group c by new { c.CommandText, CallTraceHash = c.GetExecCallTrace().GetHashCode() } into g
											   where g.Count() == localCommand.RowsRead
							   select g;
					foreach(var loopingCommandGroup in loopingCommandGroups)
					{
						var actualValue = loopingCommandGroup.Count();
						foreach(var scalarCommand in loopingCommandGroup)
						{
							if(!scalarCommand.HasAlertOfType(AlertType.SelectNPlus1))
							{
								scalarCommand.AddAlert(new SelectNPlus1Alert(actualValue));
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Analyzes for Select N+1 across connections and adds alerts for the looping commands
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForSelectNplus1AcrossConnections(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.SelectNPlus1AcrossConnectionsAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();

			// get all commands, but only the right ones.
			var allCommands = informationGatherer.GetAllCommands(false);
			var loopingCommands = (from c in allCommands
								   join c2 in allCommands on c.CommandText equals c2.CommandText
								   where c.TypeOfCommand == CommandType.Text && c.ExecutionType == CommandExecutionType.ExecuteReader && 
									c.CommandId != c2.CommandId && 
									informationGatherer.GetConnection(c).ConnectionId != informationGatherer.GetConnection(c2).ConnectionId && 
									informationGatherer.GetCommandThreadId(c.CommandId) == informationGatherer.GetCommandThreadId(c2.CommandId) && 
									c.GetExecCallTrace().GetHashCode() == c2.GetExecCallTrace().GetHashCode()
								   select new { c, c2 }).Select(a => a.c).Distinct();
			foreach(var command in loopingCommands)
			{
				command.AddAlert(new SelectNPlus1AcrossConnectionsAlert());
			}
		}


		/// <summary>
		/// Analyzes for a multi threaded approach on a single connection
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForMultiThreadedConnections(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.MultiThreadedConnectionsAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();

			// get all commands, but only the right ones.
			var allCommands = informationGatherer.GetAllCommands(false);
			var connectionIds=(from c in allCommands
							   from c2 in allCommands
							   where informationGatherer.GetConnection(c).ConnectionId == informationGatherer.GetConnection(c2).ConnectionId && informationGatherer.GetCommandThreadId(c.CommandId) != informationGatherer.GetCommandThreadId(c2.CommandId) 
							   select new { c, c2 }).Select(a => informationGatherer.GetConnection(a.c).ConnectionId).Distinct();
			var multiThreadedConnections=informationGatherer.GetAllConnections(false).Where(c => connectionIds.Contains(c.ConnectionId));
			foreach(var connection in multiThreadedConnections)
			{
				connection.AddAlert(new MultiThreadedConnectionAlert());
			}
		}


		/// <summary>
		/// Analyzes the commands if any of them where issued outside a transaction scope, but within a transaction scope.
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForCommandOutsideTransaction(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.CommandOutsideTransactionAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();

			// get all commands, but only the right ones.
			var allCommands = informationGatherer.GetAllCommands(false);
			var loopingCommands = (from c in allCommands
								   from c2 in allCommands
								   where informationGatherer.GetCommandThreadId(c.CommandId) == informationGatherer.GetCommandThreadId(c2.CommandId)
								   select new { c, c2 }).Select(a => new { a, c2Transaction = informationGatherer.GetTransaction(a.c2) })
								   .Select(a => new { a, cTransaction = informationGatherer.GetTransaction(a.a.c)})
								   .Select(a => new { a, cConnection = informationGatherer.GetConnection(a.a.a.c)})
								   .Where(a => a.cConnection.ConnectionId != informationGatherer.GetConnection(a.a.a.a.c2).ConnectionId && a.a.cTransaction==null && !a.cConnection.EnlistedInDtcTransaction && (a.a.a.c2Transaction != null && a.a.a.a.c.ExecutedDuringTransaction(a.a.a.c2Transaction)))
								   .Select(a => a.a.a.a.c);
			foreach(var command in loopingCommands.Distinct())
			{
				command.AddAlert(new CommandOutsideTransactionAlert());
			}
		}


		/// <summary>
		/// Analyzes if DML was issued without a transaction
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForDMLWithoutTransaction(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.DMLWithoutTransactionAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();

			foreach(var up in informationGatherer.GetAllUsagePeriods(false))
			{

				var DMLCommandsNotInTransaction = from c in informationGatherer.GetAllCommandsForUsagePeriod(up, true)
												  where c.ExecutionType == CommandExecutionType.ExecuteNonQuery && !(informationGatherer.GetConnection(c).EnlistedInDtcTransaction)
												  select c;
				var DMLCommandsNotInImplicitTransaction = from c in DMLCommandsNotInTransaction
														  where informationGatherer.GetAllCommandsForTransaction(informationGatherer.GetTransaction(c), true).Count(com => com.ExecutionType == CommandExecutionType.ExecuteNonQuery) <= 1
														  select c;
				if(DMLCommandsNotInImplicitTransaction.Count() > 1)
				{
					foreach(var c in DMLCommandsNotInImplicitTransaction)
					{
						c.AddAlert(new DMLWithoutTransactionAlert());
					}
				}
				// if there's exactly 1 DML commands not in implicit transaction and there were more than 1 DML commands not in a transaction
				// at all, then the found instance is part of that and will cause an alert.
				else if(DMLCommandsNotInImplicitTransaction.Count() == 1 && DMLCommandsNotInTransaction.Count() > 1)
				{
					DMLCommandsNotInImplicitTransaction.First().AddAlert(new DMLWithoutTransactionAlert());
				}
			}
		}


		/// <summary>
		/// Analyzes parameters for the size fluctuation issue
		/// </summary>
		/// <param name="informationGatherer">The information gatherer.</param>
		private void AnalyzeForParameterSizeFluctation(GenericInformationGatherer informationGatherer)
		{
			if(!_analysisSettings.ParameterSizeFluctuationAnalysisEnabled)
			{
				return;
			}
			ValidateStateForProcessing();

			// group the commands by text 
			foreach(var set in (from c in informationGatherer.GetAllCommands(false)
								where c.Parameters.Count > 0
								group c by c.CommandText into g
								select g))
			{
				CheckForParameterSizes(set);
			}
		}


		/// <summary>
		/// Checks the parameters for a command set for Parameter size fluctuation. 
		/// </summary>
		/// <param name="commands">The command set to check.</param>
		private void CheckForParameterSizes(IGrouping<string, Command> commands)
		{
			if(commands.Count() <= 1)
			{
				return;
			}

			// variable with the supported parameter types we check
			var typesToGuard = new HashSet<DbType>
						   {
							   DbType.AnsiString, DbType.AnsiStringFixedLength, DbType.Binary, DbType.Object, DbType.String, DbType.StringFixedLength, DbType.VarNumeric, DbType.Xml
						   };

			// first store the sizes of the parameters in the command we use as a basis
			var foundSizes = new List<int>();
			Command baseCommand = null;
			bool isFirstCommand = true;
			var parameterSet = new HashSet<Parameter>();
			foreach(var command in commands)
			{
				if(isFirstCommand)
				{
					// copy sizes
					foundSizes.AddRange(command.Parameters.Select(p => p.Size));
					isFirstCommand = false;
					baseCommand = command;
				}
				else
				{
					// check the sizes of the parameters against what we found. If present,
					// we have to check this specific parameter for a size mismatch. If a
					// mismatch is found with the size already set, we have to remember this
					// as that means the command must have the Alert. If no mismatch is found it is
					// ok. We must then also remember this as that means the registering command must also
					// have this alert
					var affectedCommandParameters = new List<Parameter>();
					for(int i = 0; i < command.Parameters.Count; i++)
					{
						var parameterToCheck = command.Parameters[i];
						if(!typesToGuard.Contains(parameterToCheck.DbType))
						{
							continue;
						}
						if(foundSizes[i] != parameterToCheck.Size)
						{
							affectedCommandParameters.Add(parameterToCheck);
							parameterSet.Add(baseCommand.Parameters[i]);
						}
					}

					// an alert will occur only if there're conflicting sizes found for a specific command
					if(affectedCommandParameters.Any())
					{
						command.AddAlert(new ParameterSizeFluctuationAlert(affectedCommandParameters));
					}
				}
			}

			// add the alert for the base parameter if the set is not empty
			if(parameterSet.Any())
			{
				baseCommand.AddAlert(new ParameterSizeFluctuationAlert(parameterSet));
			}
		}

		#endregion Analysis methods

		#region Filter methods

		/// <summary>
		/// Filters the current set of applications by application name, 
		/// using the application name filter values defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnApplicationNameEnabled is set to true.
		/// </summary>
		private void FilterByApplicationName()
		{
			if(!_filteringSettings.FilterOnApplicationNameEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByApplicationName(_filteringSettings.FilterOnApplicationNameArguments);
		}


		/// <summary>
		/// Filters the current set of applications on targeted dbType , using the 
		/// database type filter values defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnDbTypeEnabled is set to true.
		/// </summary>
		private void FilterByDBType()
		{
			if(!_filteringSettings.FilterOnDbTypeEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByDBType(_filteringSettings.FilterOnDbTypeArguments);
		}


		/// <summary>
		/// Filters the current set of applications on connection string, using the 
		/// connection strings filter values defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnConnectionStringEnabled is set to true.
		/// </summary>
		private void FilterByConnectionString()
		{
			if(!_filteringSettings.FilterOnConnectionStringEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByConnectionString(_filteringSettings.FilterOnConnectionStringArguments);
		}


		/// <summary>
		/// Filters the current set of applications on query test content, using the 
		/// query text filter values defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnQueryTextEnabled is set to true.
		/// </summary>
		private void FilterByQueryText()
		{
			if(!_filteringSettings.FilterOnQueryTextEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByQueryText(_filteringSettings.FilterOnQueryTextArguments);
		}


		/// <summary>
		/// Filters the current set of applications by targeted database object, 
		/// using the database object name filter values defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnTargetDatabaseObjectEnabled is set to true.
		/// </summary>
		private void FilterByTargetDatabaseObject()
		{
			if(!_filteringSettings.FilterOnTargetDatabaseObjectEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByTargetDatabaseObject(_filteringSettings.FilterOnTargetDatabaseObjectArguments);
		}


		/// <summary>
		/// Filters the current set of applications by queries of a specific type, using the 
		/// query type filter value defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnCommandTypeEnabled is set to true.
		/// </summary>
		private void FilterByCommandType()
		{
			if(!_filteringSettings.FilterOnCommandTypeEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByCommandType(_filteringSettings.FilterOnCommandTypeArgument);

		}


		/// <summary>
		/// Filters the current set of applications on execution call type used, 
		/// using the execution call type filter values defined in _filteringSettings.
		/// Only if _filteringSettings.FilterOnCommandExecutionTypeEnabled is set to true.
		/// </summary>
		private void FilterByCommandExecutionType()
		{
			if(!_filteringSettings.FilterOnCommandExecutionTypeEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByCommandExecutionType(_filteringSettings.FilterOnCommandExecutionTypeArguments);
		}


		/// <summary>
		/// Filter the current set of applications on fragment of string contained in
		/// the callstack of query execution.
		/// </summary>
		private void FilterByStackTrace()
		{
			if(!_filteringSettings.FilterOnStackTraceFragmentEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByStackTrace(_filteringSettings.FilterOnStackTraceFragmentArguments);
		}


		/// <summary>
		/// Filter the current set of applications on the specified file name of the
		/// source file containing a stack code fragment.
		/// </summary>
		private void FilterByStackTraceFileName()
		{
			if(!_filteringSettings.FilterOnStackTraceFilenameEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByStackTraceFileName(_filteringSettings.FilterOnStackTraceFilenameArgument);
		}


		/// <summary>
		/// Filter the current set of applications on the specified method name of the
		/// method containing a stack code fragment.
		/// </summary>
		private void FilterByStackTraceMethodName()
		{
			if(!_filteringSettings.FilterOnStackTraceMethodNameEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByStackTraceMethodName(_filteringSettings.FilterOnStackTraceMethodNameArgument);
		}


		/// <summary>
		/// Filter the current set of applications on the specified declaring type of the
		/// method containing a stack code fragment.
		/// </summary>
		private void FilterByStackTraceDeclaringType()
		{
			if(!_filteringSettings.FilterOnStackTraceDeclaringTypeEnabled)
			{
				return;
			}
			ValidateStateForProcessing();
			_repository.FilterByStackTraceDeclaringType(_filteringSettings.FilterOnStackTraceDeclaringTypeArgument);
		}

		#endregion Filter methods

		#region Helper methods


		/// <summary>
		/// Validates the designated state for processing.
		/// </summary>
		private void ValidateStateForProcessing()
		{
			if(_state != SnapshotState.Idle)
			{
				throw new System.InvalidOperationException("Repository can't be processed unless the recording was stopped");
			}
		}


		/// <summary>
		/// Internal method to get the callback.
		/// </summary>
		/// <typeparam name="T">The cast type.</typeparam>
		/// <param name="toGet">To get.</param>
		/// <returns></returns>
		private T GetCallBack<T>(ProgressCallBack toGet) where T : class
		{
			if(_callBacks == null)
			{
				_callBacks = new Dictionary<ProgressCallBack, object>();
			}
			return _callBacks.GetValue(toGet) as T;
		}


		/// <summary>
		/// Helper method for calling the task start handler
		/// </summary>
		/// <param name="description">The description.</param>
		private void CallTaskStartHandler(string description)
		{
			var callback = GetCallBack<Action<string>>(ProgressCallBack.TaskProgressTaskStartCallBack);
			if(callback == null)
			{
				return;
			}
			callback(description);
		}


		/// <summary>
		/// Helper method for calling the task completed handler
		/// </summary>
		private void CallTaskCompletedHandler()
		{
			var callback = GetCallBack<Action>(ProgressCallBack.TaskProgressTaskCompletedCallBack);
			if(callback == null)
			{
				return;
			}
			callback();
		}


		/// <summary>
		/// Helper method for calling the subtask init handler
		/// </summary>
		/// <param name="value">The value.</param>
		private void CallSubTaskInitHandler(int value)
		{
			var callback = GetCallBack<Action<int>>(ProgressCallBack.SubTaskProgressInitCallBack);
			if(callback == null)
			{
				return;
			}
			callback(value);
		}


		/// <summary>
		/// Helper method for calling the subtask start handler
		/// </summary>
		/// <param name="description">The description.</param>
		private void CallSubTaskStartHandler(string description)
		{
			var callback = GetCallBack<Action<string>>(ProgressCallBack.SubTaskProgressTaskStartCallBack);
			if(callback == null)
			{
				return;
			}
			callback(description);
		}


		/// <summary>
		/// Helper method for calling the subtask completed handler
		/// </summary>
		private void CallSubTaskCompletedHandler()
		{
			var callback = GetCallBack<Action>(ProgressCallBack.SubTaskProgressTaskCompletedCallBack);
			if(callback == null)
			{
				return;
			}
			callback();
		}

		#endregion Helper methods

		#region Class Property declarations
		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return (Applications == null) || (!Applications.Any()); }
		}


		/// <summary>
		/// Gets the snapshot state.
		/// </summary>
		public SnapshotState State
		{
			get { return _state; }
		}


		/// <summary>
		/// Gets the started on.
		/// </summary>
		public DateTime StartedOn
		{
			get { return _startedOnUTC.ToLocalTime(); }
		}


		/// <summary>
		/// Gets the ended on.
		/// </summary>
		public DateTime EndedOn
		{
			get { return _endedOnUTC.ToLocalTime(); }
		}


		/// <summary>
		/// Gets the applications which are the containment for all data (by data).
		/// </summary>
		public List<ApplicationInstance> Applications
		{
			get { return _repository.Applications; }
		}


		/// <summary>
		/// Gets the settings for filtering.
		/// </summary>
		public FilteringSettings SettingsForFiltering
		{
			get { return _filteringSettings; }
		}


		/// <summary>
		/// Gets or sets the filename of this snapshot.
		/// </summary>
		public string Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}


		/// <summary>
		/// Gets or sets the settings for analysis.
		/// </summary>
		public AnalysisSettings SettingsForAnalysis
		{
			get { return _analysisSettings; }
			set { _analysisSettings = value; }
		}


		/// <summary>
		/// Sets the call back dictionary used to call back to the framework if a snapshot start processing and when it ends
		/// </summary>
		public Dictionary<ProgressCallBack, object> CallBacks
		{
			set { _callBacks = value ?? new Dictionary<ProgressCallBack, object>(); }
		}
		#endregion
	}
}
