using System;
using System.Collections.Generic;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Container for analysis settings. Holds all settings for analysis of data.
	/// </summary>
	[Serializable]
	public class AnalysisSettings : IAnalysisSettings
	{
		/// <summary>
		/// No arg ctor
		/// </summary>
		public AnalysisSettings()
		{
			// Every new instance, including the one Clone builds, starts from the defaults before
			// any copied value is assigned, so a property left out of Clone silently keeps its
			// default instead of the source value.
			InsertDefaultValues();
		}
		
		/// <summary>
		/// Clones this instance into a new instance.
		/// </summary>
		/// <returns>A new instance with copied state, detached from 'this'.</returns>
		public AnalysisSettings Clone()
		{
			// Each property must be listed here by hand; a new setting that is not added to this
			// initializer is reset to its default in every copy instead of carrying the user's
			// value.
			return new AnalysisSettings
			{
				ConnectionIdleTooLongAnalysisEnabled = this.ConnectionIdleTooLongAnalysisEnabled,
				ConnectionIdleTooLongThreshold = this.ConnectionIdleTooLongThreshold,
				ConnectionNotDisposedAnalysisEnabled = this.ConnectionNotDisposedAnalysisEnabled,
				LargeResultsetAnalysisEnabled = this.LargeResultsetAnalysisEnabled,
				LargeResultsetThreshold = this.LargeResultsetThreshold,
				SlowDataReadAnalysisEnabled = this.SlowDataReadAnalysisEnabled,
				SlowDataReadTimeThreshold = this.SlowDataReadTimeThreshold,
				SlowSQLStatementAnalysisEnabled = this.SlowSQLStatementAnalysisEnabled,
				SlowSQLStatementThreshold = this.SlowSQLStatementThreshold,
				TooManyCommandsPerUsagePeriodAnalysisEnabled = this.TooManyCommandsPerUsagePeriodAnalysisEnabled,
				TooManyCommandsPerUsagePeriodThreshold = this.TooManyCommandsPerUsagePeriodThreshold,
				DeletesInLoopAnalysisEnabled = this.DeletesInLoopAnalysisEnabled,
				DeletesInLoopThreshold = this.DeletesInLoopThreshold,
				UpdatesInLoopAnalysisEnabled = this.UpdatesInLoopAnalysisEnabled,
				UpdatesInLoopThreshold = this.UpdatesInLoopThreshold,
				SelectNPlus1AnalysisEnabled = this.SelectNPlus1AnalysisEnabled,
				SelectNPlus1AcrossConnectionsAnalysisEnabled = this.SelectNPlus1AcrossConnectionsAnalysisEnabled,
				MultiThreadedConnectionsAnalysisEnabled = this.MultiThreadedConnectionsAnalysisEnabled,
				CommandOutsideTransactionAnalysisEnabled = this.CommandOutsideTransactionAnalysisEnabled,
				SelectsInLoopAnalysisEnabled = this.SelectsInLoopAnalysisEnabled,
				SelectsInLoopThreshold = this.SelectsInLoopThreshold,
				ParameterSizeFluctuationAnalysisEnabled = this.ParameterSizeFluctuationAnalysisEnabled,
				DMLWithoutTransactionAnalysisEnabled = this.DMLWithoutTransactionAnalysisEnabled,
				MassiveSQLStatementAnalysisEnabled = this.MassiveSQLStatementAnalysisEnabled,
				MassiveSQLStatementTreshold = this.MassiveSQLStatementTreshold,
				SlowTransactionTimeAnalysisEnabled = this.SlowTransactionTimeAnalysisEnabled,
				SlowTransactionTimeThreshold = this.SlowTransactionTimeThreshold,
				ConnectionOpenTimeAnalysisEnabled = this.ConnectionOpenTimeAnalysisEnabled,
				ConnectionOpenTimeThreshold = this.ConnectionOpenTimeThreshold
			};
		}

		/// <summary>
		/// Gets the analysis function definitions.
		/// </summary>
		/// <returns></returns>
		public List<AnalysisFunctionDefinition> GetAnalysisFunctionDefinitions()
		{
			// A fresh list with new delegates is built on every call, so callers may change it
			// without affecting other callers. The delegates cast their argument to
			// AnalysisSettings, so passing any other IAnalysisSettings implementation throws
			// InvalidCastException.
			return new List<AnalysisFunctionDefinition>
			{
				new AnalysisFunctionDefinition
				{
					// The setter delegates unbox with a direct cast, so the object passed in must
					// already be of the kind named by InputKind: an int for Int32TypedValue, a
					// double for DoubleTypedValue. A boxed int passed to a double setter throws
					// InvalidCastException. Entries with InputKind None leave both input delegates
					// null.
					Description = "Analyzes commands whether they returned a resultset which larger than a given threshold. A command will receive an alert if it returned a resultset with more rows than the threshold set.",
					DisplayName = "Large Resultset",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).LargeResultsetAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).LargeResultsetAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.Int32TypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).LargeResultsetThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).LargeResultsetThreshold = (int)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes commands whether the execution of the command's SQL statement took more time than the threshold set. Threshold is specified in milliseconds.",
					DisplayName = "Slow SQL Statement",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).SlowSQLStatementAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).SlowSQLStatementAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).SlowSQLStatementThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).SlowSQLStatementThreshold = (double)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes commands whether the consumption of the resultset returned by the SQL statement and materialization of objects from the resultset took more time than the threshold set. Threshold is specified in milliseconds.",
					DisplayName = "Slow Data Read/Consumption",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).SlowDataReadAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).SlowDataReadAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).SlowDataReadTimeThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).SlowDataReadTimeThreshold = (double)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes connection usage periods (the period between connection Open and connection Close) whether the total number of commands executed exceeds a given threshold.",
					DisplayName = "Too Many Commands",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).TooManyCommandsPerUsagePeriodAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).TooManyCommandsPerUsagePeriodAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.Int32TypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).TooManyCommandsPerUsagePeriodThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).TooManyCommandsPerUsagePeriodThreshold = (int)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes connection usage periods (the period between connection Open and connection Close) whether time the connection stayed open doing nothing (no command activity) was longer than a given threshold. Threshold is specified in milliseconds.",
					DisplayName = "Idling Connections",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).ConnectionIdleTooLongAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).ConnectionIdleTooLongAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).ConnectionIdleTooLongThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).ConnectionIdleTooLongThreshold = (double)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes connections whether they're properly disposed or not.",
					DisplayName = "Non-Disposed Connections",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).ConnectionNotDisposedAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).ConnectionNotDisposedAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes SQL delete statements which are called in a loop. A command with a SQL delete statement will receive an alert if it's called from a loop which executes SQL delete statements more times than the set threshold.",
					DisplayName = "Deletes In a Loop",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).DeletesInLoopAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).DeletesInLoopAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.Int32TypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).DeletesInLoopThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).DeletesInLoopThreshold = (int)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes SQL update statements which are called in a loop. A command with a SQL update statement will receive an alert if it's called from a loop which executes SQL update statements more times than the set threshold.",
					DisplayName = "Updates In a Loop",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).UpdatesInLoopAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).UpdatesInLoopAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.Int32TypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).UpdatesInLoopThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).UpdatesInLoopThreshold = (int)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes commands to see whether they're part of a typical 'select N+1' problem.",
					DisplayName = "Select N+1",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).SelectNPlus1AnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).SelectNPlus1AnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes commands to see whether they're part of a typical 'select N+1' problem, occuring across multiple connections.",
					DisplayName = "Select N+1 Across Connections",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).SelectNPlus1AcrossConnectionsAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).SelectNPlus1AcrossConnectionsAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes commands to see whether they were executed on a new connection in the same thread where another connection had an open transaction. These situations could lead to dead-locks depending on the sets of rows affected by the commands.",
					DisplayName = "Command Outside a Transaction",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).CommandOutsideTransactionAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).CommandOutsideTransactionAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes connections to see whether they've been used by different threads. A connection will receive an alert if one or more of the usage methods (open/close/dispose) are executed by a different thread than the other methods.",
					DisplayName = "Multi-threaded Connection Usage",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).MultiThreadedConnectionsAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).MultiThreadedConnectionsAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes SQL select statements which are called in a loop. A command with a SQL select statement will receive an alert if it's called from a loop which executes SQL select statements more times than the set threshold.",
					DisplayName = "Selects In a Loop",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).SelectsInLoopAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).SelectsInLoopAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.Int32TypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).SelectsInLoopThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).SelectsInLoopThreshold = (int)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes different parameter length/size values used in similar commands. A command will receive an alert if it has a parameter with a length /size value different from the length /size value of the same parameter used in a similar command elsewhere.",
					DisplayName = "Parameter Size Fluctuation",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).ParameterSizeFluctuationAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).ParameterSizeFluctuationAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes DML comands (INSERT - UPDATE - DELETE) which are executed in a block without a transaction within the same connection.",
					DisplayName = "DML Without Transaction",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).DMLWithoutTransactionAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).DMLWithoutTransactionAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.None
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes commands whether the length of the SQL statement exceeds a given threshold, to find queries which were likely expensive to generate. Threshold is specified in number of characters.",
					DisplayName = "Massive SQL Statement",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).MassiveSQLStatementAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).MassiveSQLStatementAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.Int32TypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).MassiveSQLStatementTreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).MassiveSQLStatementTreshold = (int)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes transactions whether the total time the transaction takes to complete took more time than the threshold set. Threshold is specified in milliseconds.",
					DisplayName = "Slow transaction",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).SlowTransactionTimeAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).SlowTransactionTimeAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).SlowTransactionTimeThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).SlowTransactionTimeThreshold = (double)v
				},
				new AnalysisFunctionDefinition
				{
					Description = "Analyzes connections whether the total time the connection stays open is higher than the threshold set. Threshold is specified in milliseconds.",
					DisplayName = "Connection Stayed Open Too Long",
					GetEnabledFunc = (a) => ((AnalysisSettings)a).ConnectionOpenTimeAnalysisEnabled,
					SetEnabledFunc = (a, v) => ((AnalysisSettings)a).ConnectionOpenTimeAnalysisEnabled = v,
					InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
					GetAnalysisFunctionInputFunc = (a) => ((AnalysisSettings)a).ConnectionOpenTimeThreshold,
					SetAnalysisFunctionInputFunc = (a, v) => ((AnalysisSettings)a).ConnectionOpenTimeThreshold = (double)v
				}
			};
		}

		/// <summary>
		/// Insert default values, which are reasonable settings for testing.
		/// </summary>
		private void InsertDefaultValues()
		{
			// Switches not set here keep the bool default false, so large-resultset, slow-read,
			// slow-statement and the other switches assigned true are the only analyses on for a
			// fresh instance.
			this.LargeResultsetAnalysisEnabled = true;
			this.LargeResultsetThreshold = 1000;
			this.SlowDataReadAnalysisEnabled = true;
			this.SlowDataReadTimeThreshold = 1000.0;
			this.SlowSQLStatementAnalysisEnabled = true;
			// All time thresholds in this class are milliseconds, matching the descriptions shown
			// in the settings list.
			this.SlowSQLStatementThreshold = 1000.0; // ms
			this.ConnectionNotDisposedAnalysisEnabled = true;
			// set possible issue analysis less strict but active.
			this.SelectNPlus1AnalysisEnabled = true;
			// ConnectionNotDisposedAnalysisEnabled is assigned true twice in this method; removing
			// either assignment leaves the result unchanged.
			this.CommandOutsideTransactionAnalysisEnabled = true;
			this.ConnectionNotDisposedAnalysisEnabled = true;
			this.DMLWithoutTransactionAnalysisEnabled = true;
			this.MultiThreadedConnectionsAnalysisEnabled = true;
			this.SlowTransactionTimeAnalysisEnabled = true;
			this.ConnectionOpenTimeAnalysisEnabled = true;

			// now set all thresholds
			this.TooManyCommandsPerUsagePeriodThreshold = 100;
			// Thresholds are assigned even for analyses left off, so enabling one later in the GUI
			// shows a usable starting value instead of zero.
			this.ConnectionIdleTooLongThreshold = 100.0; // ms
			this.DeletesInLoopThreshold = 3;
			this.UpdatesInLoopThreshold = 3;
			// With a threshold of 3, a loop must run a statement of that kind more than 3 times,
			// per the descriptions above, before an alert is raised.
			this.SelectsInLoopThreshold = 3;
			// SQL statements larger than 4K in size are in general a waste.
			this.MassiveSQLStatementTreshold = 4096;
			// These two thresholds are also restored to this same value by OnDeserialized whenever
			// stored data holds zero or a negative value.
			this.SlowTransactionTimeThreshold = 1000.0;
			this.ConnectionOpenTimeThreshold = 1000.0;
		}

		/// <summary>
		/// Deserialization handler to correct problems introduced by earlier version serializers.
		/// </summary>
		[System.Runtime.Serialization.OnDeserialized]
		private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			// Serialized data without these members deserializes them as 0, since the constructor
			// does not run during binary deserialization; a zero or negative threshold would flag
			// every transaction, so it falls back to the 1000 ms default.
			if(this.SlowTransactionTimeThreshold <= 0)
			{
				this.SlowTransactionTimeThreshold = 1000.00;
			}
			// Same fallback for the open-time threshold; other thresholds get no such correction
			// and may come back as 0.
			if(this.ConnectionOpenTimeThreshold <= 0)
			{
				this.ConnectionOpenTimeThreshold = 1000.00;
			}
		}

		#region Properties
		/// <summary>
		/// Clones this instance into a new instance.
		/// </summary>
		/// <returns>A new instance with copied state, detached from 'this'.</returns>
		IAnalysisSettings IAnalysisSettings.Clone()
		{
			// Returns the concrete Clone, so the interface caller gets a fully copied
			// AnalysisSettings.
			return this.Clone();
		}

		/// <summary>
		/// Gets the analysis settings description, which is used to describe the set of analysis settings in a GUI.
		/// </summary>
		/// <value>The analysis settings description.</value>
		string IAnalysisSettings.AnalysisSettingsDescription
		{
			// Fixed label shown in the GUI for this settings set; it is not stored and is not
			// copied by Clone.
			get { return "Analysis Settings"; }
		}

		/// <summary>
		/// Gets or sets the LargeResultsetThreshold field value. Serves also as a container for the LargeResultsetAnalysis input value.
		/// </summary>
		public int LargeResultsetThreshold { get; set; }

		/// <summary>
		/// Gets or sets the LargeResultsetAnalysisEnabled field value.
		/// </summary>
		public bool LargeResultsetAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the slow query analysis threshold. Serves also as a container for the SlowSQLStatementAnalysis input value.
		/// </summary>
		public double SlowSQLStatementThreshold { get; set; }

		/// <summary>
		/// Gets or sets the SlowSQLStatementAnalysisEnabled field value.
		/// </summary>
		public bool SlowSQLStatementAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the DataRead analysis threshold. Serves also as a container for the SlowDataReadAnalysis input value.
		/// </summary>
		public double SlowDataReadTimeThreshold { get; set; }

		/// <summary>
		/// Gets or sets the SlowDataReadAnalysisEnabled field value.
		/// </summary>
		public bool SlowDataReadAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the TooManyCommandsPerUsagePeriodThreshold field value. Serves also as a container for the TooManyCommandsPerUsagePeriodAnalysis input value.
		/// </summary>
		public int TooManyCommandsPerUsagePeriodThreshold { get; set; }

		/// <summary>
		/// Gets or sets the TooManyCommandsPerUsagePeriodAnalysisEnabled field value.
		/// </summary>
		public bool TooManyCommandsPerUsagePeriodAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the ConnectionIdleTooLongThreshold field value. 
		/// </summary>
		public double ConnectionIdleTooLongThreshold { get; set; }

		/// <summary>
		/// Gets or sets the ConnectionIdleTooLongAnalysisEnabled field value. 
		/// </summary>
		public bool ConnectionIdleTooLongAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the ConnectionNotDisposedAnalysisEnabled field value.
		/// </summary>
		public bool ConnectionNotDisposedAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the UpdatesInLoopThreshold field value. Serves also as a container for the UpdatesInLoopAnalysis input value.
		/// </summary>
		public int UpdatesInLoopThreshold { get; set; }

		/// <summary>
		/// Gets or sets the UpdatesInLoopAnalysisEnabled field value.
		/// </summary>
		public bool UpdatesInLoopAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the DeletesInLoopThreshold field value. Serves also as a container for the DeletesInLoopAnalysis input value.
		/// </summary>
		public int DeletesInLoopThreshold { get; set; }

		/// <summary>
		/// Gets or sets the DeletesInLoopAnalysisEnabled field value.
		/// </summary>
		public bool DeletesInLoopAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the SelectNPlus1AnalysisEnabled field value.
		/// </summary>
		public bool SelectNPlus1AnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the SelectNPlus1AcrossConnectionsAnalysisEnabled field value.
		/// </summary>
		public bool SelectNPlus1AcrossConnectionsAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the MultiThreadedConnectionsAnalysisEnabled field value.
		/// </summary>
		public bool MultiThreadedConnectionsAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the CommandOutsideTransactionAnalysisEnabled field value.
		/// </summary>
		public bool CommandOutsideTransactionAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the SelectsInLoopThreshold field value. Serves also as a container for the SelectsInLoopAnalysis input value.
		/// </summary>
		public int SelectsInLoopThreshold { get; set; }

		/// <summary>
		/// Gets or sets the SelectsInLoopAnalysisEnabled field value.
		/// </summary>
		public bool SelectsInLoopAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the ParameterSizeFluctuationAnalysisEnabled field value.
		/// </summary>
		public bool ParameterSizeFluctuationAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the DMLWithoutTransactionAnalysisEnabled field value.
		/// </summary>
		public bool DMLWithoutTransactionAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the MassiveSQLStatementTreshold. Serves also as a container for the MassiveSQLStatementTreshold input field.
		/// </summary>
		public int MassiveSQLStatementTreshold { get; set; }

		/// <summary>
		/// Gets or sets the MassiveSQLStatementAnalysisEnabled field value.
		/// </summary>
		public bool MassiveSQLStatementAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the SlowTransactionTimeThreshold field value.
		/// </summary>
		public double SlowTransactionTimeThreshold { get; set; }

		/// <summary>
		/// Gets or sets the SlowTransactionTimeAnalysisEnabled field value.
		/// </summary>
		public bool SlowTransactionTimeAnalysisEnabled { get; set; }

		/// <summary>
		/// Gets or sets the ConnectionOpenTimeThreshold field value. Contains the threshold (in milliseconds) after which a connection holding open is signaled a slow connection.
		/// </summary>
		public double ConnectionOpenTimeThreshold { get; set; }

		/// <summary>
		/// Gets or sets the ConnectionOpenTimeAnalysisEnabled field value.
		/// </summary>
		public bool ConnectionOpenTimeAnalysisEnabled { get; set; }

		#endregion
	}
}
