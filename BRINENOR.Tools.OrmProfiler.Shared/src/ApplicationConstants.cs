using System;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Class which holds application constants
	/// </summary>
	public class ApplicationConstants
	{
		/// <summary>
		/// the NamedPipe name which is used in the IPC
		/// </summary>
		public static readonly string NamedPipeName = "SD.Tools.OrmProfiler";

		/// <summary>
		/// Default recipient name used in the IPC
		/// </summary>
		public static readonly string DefaultRecipientName = "SD.Tools.OrmProfiler.Client";

		/// <summary>
		/// Default originator name used in the IPC
		/// </summary>
		public static readonly string DefaultOriginatorName = "SD.Tools.OrmProfiler.Interceptor";

		/// <summary>
		/// The maximum length of the SQL parameter values. If we have more than this length of SQl parameter value, we have to truncate it.
		/// </summary>
		public static readonly int MaxLengthParameterValues=4096;
		
		/// <summary>
		/// String which contains the version information of ORMProfiler as a whole. This is read and compared in the interceptor to inform the user to upgrade. 
		/// This is the main residential place of this info, all others build their info from this constant.
		/// </summary>
		public static readonly string OrmProfilerVersion="1.5";
		
		/// <summary>
		/// Informational constant which holds the build type string that describes the build type of this version
		/// </summary>
		public static readonly string OrmProfilerBuildType="Final";
				
		/// <summary>
		/// Informational constanst which holds the release date information.
		/// </summary>
		public static readonly string OrmProfilerReleaseDate="June 9th, 2017";
				
		/// <summary>
		/// the license filename to look for
		/// </summary>
		public static readonly string LicenseFilename = "OrmProfiler1*.license";
		
		/// <summary>
		/// the Preferences file pattern to look for in ApplicationData
		/// </summary>
		public static readonly string PreferencesFilePattern = "Preferences1*.xml";

		/// <summary>
		/// the Preferences filename to look for in ApplicationData
		/// </summary>
		public static readonly string PreferencesFilename = "Preferences11.xml";

		/// <summary>
		/// the trial ended marker file name to look for in ApplicationData
		/// </summary>
		public static readonly string TrialEndedMarkerFilename = "UsageStats11.xml";

		/// <summary>
		/// the default file extension for a OrmProfiler file
		/// </summary>
		public static readonly string DefaultFileExtension="opsnapshot";

		/// <summary>
		/// Root folder for all Orm Profiler files.
		/// </summary>
		public static readonly string ApplicationRootFolder = "OrmProfiler";

		/// <summary>
		/// The format string for the name of the filter settings file
		/// </summary>
		public static readonly string FilterSettingsFilePattern = "FilterSettings{0}.bin";

		/// <summary>
		/// The format string for the name of the analysis settings file
		/// </summary>
		public static readonly string AnalysisSettingsFilePattern = "AnalysisSettings{0}.bin";

		/// <summary>
		/// The format string for the name of the real time analysis settings file
		/// </summary>
		public static readonly string RealTimeAnalysisSettingsFilePattern = "RealTimeAnalysisSettings{0}.bin";

		/// <summary>
		/// The default folder where the snapshots are stored in (RealTime)
		/// </summary>
		public static readonly string DefaultRealTimeSnapshotFolder = "RealTimeSnapshots";

		/// <summary>
		/// The default length any real time snapshot is (in seconds)
		/// </summary>
		public const int DefaultRealTimeIntervalLengthInSeconds = 60;

		/// <summary>
		/// For the analysis of real time we only fetch the records from the time the user has configured.
		/// This is a delta added to the start of the required lifetime of a record. Is in minutes.
		/// </summary>
		public const int DefaultRealTimeAnalysisSnapshotRangeDelta = 5;

		/// <summary>
		/// The tick divider real time for the time aggregated collections
		/// </summary>
		public const int RealTimeAggregationTickDivider = 10000000;

		/// <summary>
		/// realtime queue process timer interval in MS
		/// </summary>
		public const double RealTimeQueueProcessTimerIntervalMS = 500d;

		/// <summary>
		/// realtime graph refresh timer interval in MS
		/// </summary>
		public const double RealTimeGraphRefreshTimerIntervalMS = 1000d;

		/// <summary>
		/// delay in ms between runs of the real time analyzer worker thread.
		/// </summary>
		public const int RealTimeAnalyzerWorkThreadSleepMS = 200;

		/// <summary>
		/// the public key token for the LF build, strong name signing.
		/// </summary>
		public static readonly byte[] PublicTokenLF = new byte[] { 0x5E, 0xCF, 0x98, 0xE5, 0x4E, 0xBF, 0xA0, 0xF3 };

		/// <summary>
		/// the table name to use when creating a schema datatable. Contains the schema table in the dataset and is made a static so the formatters
		/// can create a correct datatable on the client side as well.
		/// </summary>
		public static readonly string ResultsetSchemaTableName = "Schema";
		
		/// <summary>
		/// the environment variable name to look for. If the ORMProfiler is disabled, it won't intercept at all. This setting can be
		/// set to true again using the ORMProfiler client app
		/// </summary>
		public static readonly string OrmProfilerEnableConfigSettingName = "ORMProfilerEnabled";
	}
}
