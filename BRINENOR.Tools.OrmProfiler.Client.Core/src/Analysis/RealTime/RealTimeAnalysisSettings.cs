using System;
using System.Collections.Generic;
namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
	/// <summary>
	/// Class which holds the settings for real time analyses of captured data. An instance of this class is available through
	/// the enginecontext's AnalysisSettings property when the engine is running in real-time.
	/// </summary>
	[Serializable]
	public class RealTimeAnalysisSettings : IAnalysisSettings
	{
        #region Class Member Declarations
        /// <summary>
        /// Threshold fields cannot all be declared volatile because double is not allowed to be.
        /// They are therefore read and written through Thread.VolatileRead and VolatileWrite in the
        /// properties instead. Access them only through those properties.
        /// </summary>
        private int _numberOfConnectionsPerSecThreshold;
        /// <summary>
        /// The switches are volatile, so a change made on the UI thread is seen by the analysis
        /// threads without locking. Each field stays consistent on its own, but a switch and its
        /// threshold are not updated together atomically.
        /// </summary>
        private volatile bool _numberOfConnectionsPerSecAnalysisEnabled;
        private int _numberOfCommandsPerSecThreshold;
        private volatile bool _numberOfCommandsPerSecAnalysisEnabled;
        private double _slowSQLStatementThreshold;
        private volatile bool _slowSQLStatementAnalysisEnabled;
        private double _slowDataReadTimeThreshold;
        private volatile bool _slowDataReadTimeAnalysisEnabled;
        private double _slowTransactionTimeThreshold;
        private volatile bool _slowTransactionTimeAnalysisEnabled;
        private double _connectionOpenTimeThreshold;
        private volatile bool _connectionOpenTimeAnalysisEnabled;
        private int _largeResultsetThreshold;
        private volatile bool _largeResultsetAnalysisEnabled;
        private int _tooManyCommandsPerUsagePeriodThreshold;
        private volatile bool _tooManyCommandsPerUsagePeriodAnalysisEnabled;
        private int _massiveSQLStatementThreshold;
        private volatile bool _massiveSQLStatementAnalysisEnabled;
        #endregion

        
        #region Ctors
		/// <summary>
		///  Default Ctor, inserting default values into the properties
		/// </summary>
		public RealTimeAnalysisSettings()
		{
			// Every instance starts from these defaults. Clone then overwrites them through its
			// object initializer.
			InsertDefaultValues();
		}
        #endregion

        #region Clone method
        /// <summary>
        /// Deep clone of this instance, which will copy the settings as well (this). 
        /// </summary>
        /// <returns>A deep clone of this IAnalysisSettings object including all settings.</returns>
        public IAnalysisSettings Clone()
        {
            // The object initializer runs after the constructor, so each listed property replaces
            // its default. A new setting must be added both here and in InsertDefaultValues, or
            // clones will silently fall back to the default.
            return new RealTimeAnalysisSettings()
            {
                ConnectionOpenTimeAnalysisEnabled = this.ConnectionOpenTimeAnalysisEnabled,
                ConnectionOpenTimeThreshold = this.ConnectionOpenTimeThreshold,
                NumberOfCommandsPerSecAnalysisEnabled = this.NumberOfCommandsPerSecAnalysisEnabled,
                NumberOfCommandsPerSecThreshold = this.NumberOfCommandsPerSecThreshold,
                NumberOfConnectionsPerSecAnalysisEnabled = this.NumberOfConnectionsPerSecAnalysisEnabled,
                NumberOfConnectionsPerSecThreshold = this.NumberOfConnectionsPerSecThreshold,
                SlowDataReadTimeAnalysisEnabled = this.SlowDataReadTimeAnalysisEnabled,
                SlowDataReadTimeThreshold = this.SlowDataReadTimeThreshold,
                SlowSQLStatementAnalysisEnabled = this.SlowSQLStatementAnalysisEnabled,
                SlowSQLStatementThreshold = this.SlowSQLStatementThreshold,
                SlowTransactionTimeAnalysisEnabled = this.SlowTransactionTimeAnalysisEnabled,
                SlowTransactionTimeThreshold = this.SlowTransactionTimeThreshold,
                LargeResultsetAnalysisEnabled = this.LargeResultsetAnalysisEnabled,
                LargeResultsetThreshold = this.LargeResultsetThreshold,
                TooManyCommandsPerUsagePeriodAnalysisEnabled = this.TooManyCommandsPerUsagePeriodAnalysisEnabled,
                TooManyCommandsPerUsagePeriodThreshold = this.TooManyCommandsPerUsagePeriodThreshold,
                MassiveSQLStatementAnalysisEnabled = this.MassiveSQLStatementAnalysisEnabled,
                MassiveSQLStatementTreshold = this.MassiveSQLStatementTreshold
            };
        }
        #endregion

        /// <summary>
        /// Returns a list of analysis function definitions which are specific to the analysis settings object.
        /// </summary>
        /// <returns></returns>
        public List<AnalysisFunctionDefinition> GetAnalysisFunctionDefinitions()
        {
            // Each entry's delegates cast the passed IAnalysisSettings with "as". Passing any
            // other settings type makes the cast yield null and the call throw
            // NullReferenceException. The set delegates unbox v directly, so v must be a boxed int
            // for Int32TypedValue and a boxed double for DoubleTypedValue. A boxed long or float
            // throws InvalidCastException.
            return new List<AnalysisFunctionDefinition>()
                {
                    new AnalysisFunctionDefinition()
                    {
                        // Description and DisplayName are user-facing text for this analysis. The
                        // delegates read and write the live settings object passed in, not this
                        // instance.
                        Description = "Analyzes commands whether they returned a resultset which larger than a given threshold. "+
                            "A command will receive an alert if it returned a resultset with more rows than the threshold set.",
                        DisplayName="Large Resultset",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).LargeResultsetAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).LargeResultsetAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.Int32TypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).LargeResultsetThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).LargeResultsetThreshold=(int)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes connection usage periods (the period between connection Open and connection Close) " +
                            "whether the total number of commands executed exceeds a given threshold.",
                        DisplayName="Too Many Commands",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).TooManyCommandsPerUsagePeriodAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).TooManyCommandsPerUsagePeriodAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.Int32TypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).TooManyCommandsPerUsagePeriodThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).TooManyCommandsPerUsagePeriodThreshold=(int)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes commands whether the length of the SQL statement exceeds a given threshold, to find queries " +
                            "which were likely expensive to generate. Threshold is specified in number of characters.",
                        DisplayName="Massive SQL Statement",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).MassiveSQLStatementAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).MassiveSQLStatementAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.Int32TypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).MassiveSQLStatementTreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).MassiveSQLStatementTreshold=(int)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes the number of connections opened per second and whether this number is larger than a given " +
                            "threshold. A connection opened during a second in which the total number of opened connections exceeds the threshold " +
                            "will receive an alert.",
                        DisplayName="Number of connections / sec",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).NumberOfConnectionsPerSecAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).NumberOfConnectionsPerSecAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.Int32TypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).NumberOfConnectionsPerSecThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).NumberOfConnectionsPerSecThreshold=(int)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes the number of commands executed per second and whether this number is larger than a given " +
                            "threshold. A command executed during a second in which the total number of executed commands exceeds the threshold " +
                            "will receive an alert.",
                        DisplayName="Number of commands / sec",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).NumberOfCommandsPerSecAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).NumberOfCommandsPerSecAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.Int32TypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).NumberOfCommandsPerSecThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).NumberOfCommandsPerSecThreshold=(int)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes commands whether the execution of the command's SQL statement took more time than the " +
                            "threshold set. Threshold is specified in milliseconds.",
                        DisplayName="Slow SQL Statement",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).SlowSQLStatementAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).SlowSQLStatementAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).SlowSQLStatementThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).SlowSQLStatementThreshold=(double)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes commands whether the consumption of the resultset returned by the SQL statement and "+
                            "materialization of objects from the resultset took more time than the threshold set. Threshold is specified in milliseconds.",
                        DisplayName="Slow Data Read/Consumption",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).SlowDataReadTimeAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).SlowDataReadTimeAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).SlowDataReadTimeThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).SlowDataReadTimeThreshold=(double)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes transactions whether the total time the transaction takes to complete took more time than the " +
                            "threshold set. Threshold is specified in milliseconds.",
                        DisplayName="Slow transaction",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).SlowTransactionTimeAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).SlowTransactionTimeAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).SlowTransactionTimeThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).SlowTransactionTimeThreshold=(double)v;}
                    },
                    new AnalysisFunctionDefinition()
                    {
                        Description = "Analyzes connections whether the total time the connection stays open is higher than the threshold set. " +
                            "Threshold is specified in milliseconds.",
                        DisplayName="Connection Stayed Open Too Long",
                        GetEnabledFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).ConnectionOpenTimeAnalysisEnabled;},
                        SetEnabledFunc = (IAnalysisSettings a, bool v) => {(a as RealTimeAnalysisSettings).ConnectionOpenTimeAnalysisEnabled=v;},
                        InputKind = AnalysisFunctionInputKind.DoubleTypedValue,
                        GetAnalysisFunctionInputFunc = (IAnalysisSettings a) => {return (a as RealTimeAnalysisSettings).ConnectionOpenTimeThreshold;},
                        SetAnalysisFunctionInputFunc = (IAnalysisSettings a, object v) => {(a as RealTimeAnalysisSettings).ConnectionOpenTimeThreshold=(double)v;}
                    },
                };
        }

		
		#region Class Property Definitions
        /// <summary>
        /// Thresholds for time-based checks are in milliseconds, so 1000 means one second.
        /// Per-second and command-count limits are counts. MassiveSQLStatementTreshold is a
        /// character count, so 4096 flags SQL text longer than 4096 characters.
        /// </summary>
        private void InsertDefaultValues()
		{
			// The per-second analyses are off by default, while the slow-time and large-resultset
			// analyses are on.
			NumberOfCommandsPerSecAnalysisEnabled = false;
			NumberOfCommandsPerSecThreshold = 100;
			NumberOfConnectionsPerSecAnalysisEnabled = false;
			NumberOfConnectionsPerSecThreshold = 100;
			SlowDataReadTimeAnalysisEnabled = true;
			SlowDataReadTimeThreshold = 1000;
			SlowSQLStatementAnalysisEnabled = true;
			SlowSQLStatementThreshold = 1000;
			SlowTransactionTimeAnalysisEnabled = true;
			SlowTransactionTimeThreshold = 1000;
            ConnectionOpenTimeAnalysisEnabled = true;
            ConnectionOpenTimeThreshold = 1000;
            LargeResultsetAnalysisEnabled = true;
            LargeResultsetThreshold = 1000;
            TooManyCommandsPerUsagePeriodThreshold = 100;
            MassiveSQLStatementTreshold = 4096;
		}


		/// <summary>
		/// Property to specify the number of connections per second threshold the real time engine takes into account when analyzing the 
		/// captured data (connection objects).
		/// </summary>
		public int NumberOfConnectionsPerSecThreshold 
		{
			// VolatileRead and VolatileWrite keep analysis threads from reading a cached value
			// after the UI changes it.
			get { return System.Threading.Thread.VolatileRead(ref _numberOfConnectionsPerSecThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _numberOfConnectionsPerSecThreshold, value); }
		}

		/// <summary>
		/// Property to specify whether the real time engine should take the number of connections per second threshold into account when analyzing the 
		/// captured data (connection objects).
		/// </summary>
		public bool NumberOfConnectionsPerSecAnalysisEnabled 
		{
            // The volatile field already gives the required visibility, so a plain get and set are
            // enough.
            get { return _numberOfConnectionsPerSecAnalysisEnabled; }
            set { _numberOfConnectionsPerSecAnalysisEnabled = value; }
		}

		/// <summary>
		/// Property to specify the number of commands per second threshold the real time engine takes into account when analyzing the 
		/// captured data (command objects).
		/// </summary>
		public int NumberOfCommandsPerSecThreshold 
		{
            get { return System.Threading.Thread.VolatileRead(ref _numberOfCommandsPerSecThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _numberOfCommandsPerSecThreshold, value); }
		}

		/// <summary>
		/// Property to specify whether the real time engine should take the number of commands per second threshold into account when analyzing the 
		/// captured data (command objects).
		/// </summary>
		public bool NumberOfCommandsPerSecAnalysisEnabled 
		{
            get { return _numberOfCommandsPerSecAnalysisEnabled; }
            set { _numberOfCommandsPerSecAnalysisEnabled = value; }
		}

		/// <summary>
		/// Property to specify the slow sql statement threshold the real time engine takes into account when analyzing the 
		/// captured data (command objects).
		/// </summary>
		public double SlowSQLStatementThreshold 
		{
            // VolatileRead on a double gives visibility across threads. Reading a double
            // atomically is not guaranteed on 32-bit processes without this.
            get { return System.Threading.Thread.VolatileRead(ref _slowSQLStatementThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _slowSQLStatementThreshold, value); }
		}

		/// <summary>
		/// Property to specify whether the real time engine should take the slow sql statement threshold into account when analyzing the 
		/// captured data (command objects).
		/// </summary>
		public bool SlowSQLStatementAnalysisEnabled 
		{
            get { return _slowSQLStatementAnalysisEnabled; }
            set { _slowSQLStatementAnalysisEnabled = value; }
		}

		/// <summary>
		/// Property to specify the slow data read threshold the real time engine takes into account when analyzing the 
		/// captured data (command objects).
		/// </summary>
		public double SlowDataReadTimeThreshold 
		{
            get { return System.Threading.Thread.VolatileRead(ref _slowDataReadTimeThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _slowDataReadTimeThreshold, value); }
		}

		/// <summary>
		/// Property to specify whether the real time engine should take the slow data read threshold into account when analyzing the 
		/// captured data (command objects).
		/// </summary>
		public bool SlowDataReadTimeAnalysisEnabled 
		{
            get { return _slowDataReadTimeAnalysisEnabled; }
            set { _slowDataReadTimeAnalysisEnabled = value; }
		}

		/// <summary>
		/// Property to specify the slow transaction time threshold the real time engine takes into account when analyzing the 
		/// captured data (transaction objects).
		/// </summary>
		public double SlowTransactionTimeThreshold 
		{
            get { return System.Threading.Thread.VolatileRead(ref _slowTransactionTimeThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _slowTransactionTimeThreshold, value); }
		}

		/// <summary>
		/// Property to specify whether the real time engine should take the slow transaction time threshold into account when analyzing the 
		/// captured data (transaction objects).
		/// </summary>
		public bool SlowTransactionTimeAnalysisEnabled 
		{
            get { return _slowTransactionTimeAnalysisEnabled; }
            set { _slowTransactionTimeAnalysisEnabled = value; }
		}


        /// <summary>
        /// Gets or sets the connection open time threshold.
        /// </summary>
        public double ConnectionOpenTimeThreshold
        {
            get { return System.Threading.Thread.VolatileRead(ref _connectionOpenTimeThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _connectionOpenTimeThreshold, value); }
        }

        /// <summary>
        /// Gets or sets the value defining whether the connection open time analysis is enabled
        /// </summary>
        public bool ConnectionOpenTimeAnalysisEnabled
        {
            get { return _connectionOpenTimeAnalysisEnabled; }
            set { _connectionOpenTimeAnalysisEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the large resultset analysis threshold.
        /// </summary>
        public int LargeResultsetThreshold
        {
            get { return System.Threading.Thread.VolatileRead(ref _largeResultsetThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _largeResultsetThreshold, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the large resultset analysis is enabled.
        /// </summary>
        public bool LargeResultsetAnalysisEnabled
        {
            get { return _largeResultsetAnalysisEnabled; }
            set { _largeResultsetAnalysisEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the too many commands per usage period analysis treshold
        /// </summary>
        public int TooManyCommandsPerUsagePeriodThreshold
        {
            get { return System.Threading.Thread.VolatileRead(ref _tooManyCommandsPerUsagePeriodThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _tooManyCommandsPerUsagePeriodThreshold, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the too many commands per connection usage period analysis is enabled.
        /// </summary>
        public bool TooManyCommandsPerUsagePeriodAnalysisEnabled
        {
            get { return _tooManyCommandsPerUsagePeriodAnalysisEnabled; }
            set { _tooManyCommandsPerUsagePeriodAnalysisEnabled = value; }
        }


        /// <summary>
        /// Gets or sets the massive SQL statement analysis threshold.
        /// </summary>
        public int MassiveSQLStatementTreshold
        {
            // Used by the Massive SQL Statement definition, which refers to it by this exact
            // property name.
            get { return System.Threading.Thread.VolatileRead(ref _massiveSQLStatementThreshold); }
            set { System.Threading.Thread.VolatileWrite(ref _massiveSQLStatementThreshold, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether massive sql statement analysis is enabled.
        /// </summary>
        public bool MassiveSQLStatementAnalysisEnabled
        {
            get { return _massiveSQLStatementAnalysisEnabled; }
            set { _massiveSQLStatementAnalysisEnabled = value; }
        }
		#endregion

        #region IAnalysisSettings explicitly implemented members

        /// <summary>
        /// Explicit implementation, so this label is reachable only through an IAnalysisSettings
        /// reference.
        /// </summary>
        string IAnalysisSettings.AnalysisSettingsDescription
        {
            get { return "Real-Time Analysis Settings"; }
        }

        #endregion
	}
}
