using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	public static class CoreStateSingleton
	{
		private static readonly CoreState _instance;

		static CoreStateSingleton()
		{
			_instance = new CoreState();
		}

		[System.Diagnostics.DebuggerHidden]
		public static CoreState GetInstance()
		{
			return _instance;
		}
	}


	/// <summary>
	/// Singleton with application level properties and methods
	/// </summary>
	public class CoreState
	{
		#region Class Member Declarations
		private UserPreferences _preferences;
		private HashSet<Snapshot> _loadedSnapshots;
		private string _applicationStartupPath;
		private FilteringSettings _filteringSettings;
		private AnalysisSettings _analysisSettings;
		private RealTimeAnalysisSettings _realTimeAnalysisSettings;
		private Dictionary<DatabaseType, List<string>> _invariantFactoryNamesPerDbType;
		private Dictionary<string, string> _realConnectionStringPerUsagePeriodConnectionString;
		private Dictionary<string, string> _invariantNamePerUsagePeriodConnectionString;
		private LicenseInfo _licenseInfo;
		private string _licenseFileContents;
		private string _licenseLoadError;
		private DateTime _nullDate;
		#endregion


		/// <summary>
		/// CTor is internal. Use singleton
		/// </summary>
		internal CoreState()
		{
			_loadedSnapshots = new HashSet<Snapshot>();
			_filteringSettings = new FilteringSettings();
			_analysisSettings = new AnalysisSettings();
			_realTimeAnalysisSettings = new RealTimeAnalysisSettings();
			_realConnectionStringPerUsagePeriodConnectionString = new Dictionary<string, string>();
			_invariantNamePerUsagePeriodConnectionString = new Dictionary<string, string>();
			InitInvariantFactoryNames();
			_licenseFileContents = string.Empty;
			_licenseLoadError = string.Empty;
			SetNullDate();
			LoadLicenseFile();
		}


		/// <summary>
		/// Initializes the core state system.
		/// </summary>
		/// <param name="startupPath">Application Startup Path</param>
		/// <param name="messageReporterFunc">Function to report a message</param>
		/// <param name="errorReporterFunc">Function to report an error</param>
		/// <param name="noLicenseFoundReporterFunc">Function which is called when no license file was found in the startup path</param>
		public void Initialize(string startupPath, Action<string, string> messageReporterFunc, Action<string, string> errorReporterFunc, Action<string, string> noLicenseFoundReporterFunc)
		{
			_applicationStartupPath = startupPath;
			_preferences = new UserPreferences();
			VerifyLicense(messageReporterFunc, errorReporterFunc, noLicenseFoundReporterFunc);
		}


		/// <summary>
		/// Adds the connection string cache data for the specified usage period connection string.
		/// </summary>
		/// <param name="usagePeriodConnectionString">The usage period connection string.</param>
		/// <param name="realConnectionString">The real connection string.</param>
		/// <param name="invariantName">Name of the invariant factory.</param>
		public void AddConnectionStringCacheData(string usagePeriodConnectionString, string realConnectionString, string invariantName)
		{
			_invariantNamePerUsagePeriodConnectionString[usagePeriodConnectionString] = invariantName;
			_realConnectionStringPerUsagePeriodConnectionString[usagePeriodConnectionString] = realConnectionString;
		}

		/// <summary>
		/// Gets the cached real connection string string for the connection string specified. If it's not found, it's returning the usage period connection string as the real
		/// connection string.
		/// </summary>
		/// <param name="usagePeriodConnectionString">The usage period connection string.</param>
		/// <returns></returns>
		public string GetCachedRealConnectionString(string usagePeriodConnectionString)
		{
			return _realConnectionStringPerUsagePeriodConnectionString.GetValue(usagePeriodConnectionString) ?? usagePeriodConnectionString;
		}


		/// <summary>
		/// Gets the cached name of the invariant which belongs with the usage period connection string passed in, or string.empty if not cached.
		/// </summary>
		/// <param name="usagePeriodConnectionString">The usage period connection string.</param>
		/// <returns></returns>
		public string GetCachedInvariantName(string usagePeriodConnectionString)
		{
			return _invariantNamePerUsagePeriodConnectionString.GetValue(usagePeriodConnectionString) ?? string.Empty;
		}


		/// <summary>
		/// Loads the preferences from a user preferences file which can be found in the application settings folder. If not found, the latest file matching the
		/// pattern in that folder is copied to the preferences file first. If no file can be read, a new preferences file is saved.
		/// </summary>
		/// <param name="preferencesFilename">The preferences filename which can be found in the settings folder.</param>
		/// <param name="preferencesFilePattern">The preferences file pattern. </param>
		public void LoadPreferences(string preferencesFilename, string preferencesFilePattern)
		{
			var settingsDataRootFolder = CoreUtils.CreateApplicationDataRootFolder();
			var fullName = Path.Combine(settingsDataRootFolder, preferencesFilename);
			// if the preferences file isn't found, use the previous version's file, and if that one isn't available either, 
			// use an available, earlier version
			if(!File.Exists(fullName))
			{
				var previousSettingsFilename = Directory.GetFiles(Path.GetDirectoryName(fullName), preferencesFilePattern)
														.OrderByDescending(f => f)
														.FirstOrDefault();
				if(previousSettingsFilename!=null)
				{
					try
					{
						File.Copy(previousSettingsFilename, fullName);
					}
					catch
					{
						// create default user prefs later.
					}
				}
			}
			try
			{
				using(var source = XmlReader.Create(fullName))
				{
					_preferences.DeserializeFromReader(source);
					source.Close();
				}
			}
			catch(FileNotFoundException)
			{
				// create a new file.
				SavePreferences(preferencesFilename);
			}
		}


		/// <summary>
		/// Saves the user preferences to the standard preferences file. To specify a different file use the overload with the filename
		/// </summary>
		/// <remarks>The file is saved in the application settings folder.</remarks>
		public void SavePreferences()
		{
			SavePreferences(ApplicationConstants.PreferencesFilename);
		}

		/// <summary>
		/// Saves the user preferences to the file specified by the given filename
		/// </summary>
		public void SavePreferences(string preferencesFilename)
		{
			var fullName = Path.Combine(CoreUtils.CreateApplicationDataRootFolder(), preferencesFilename);
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = System.Text.Encoding.UTF8;
			using(var target = XmlWriter.Create(fullName, settings))
			{
				_preferences.SerializeToWriter(target);
				target.Close();
			}
		}


		/// <summary>
		/// Finds the snapshot with the filename specified. Returns null if not found.
		/// </summary>
		/// <param name="filename">The filename to search for.</param>
		/// <returns>Reference to a snapshot with the filename specified, or null when not found.</returns>
		public Snapshot FindSnapshotByFilename(string filename)
		{
			return _loadedSnapshots.FirstOrDefault(sn => sn.Filename == filename);
		}


		/// <summary>
		/// Adds a new loaded snapshot.
		/// </summary>
		/// <param name="loadedSnapshot">The loaded snapshot.</param>
		public void AddLoadedSnapshot(Snapshot loadedSnapshot)
		{
			if(loadedSnapshot == null)
			{
				return;
			}
			_loadedSnapshots.Add(loadedSnapshot);
		}


		/// <summary>
		/// Creates the new snapshot based on the current default filter and default analysis settings
		/// </summary>
		/// <returns>Newly created snapshot</returns>
		public Snapshot CreateNewSnapshot()
		{
			return CreateNewSnapshot(_filteringSettings.Clone(), _analysisSettings.Clone());
		}


		/// <summary>
		/// Creates the new snapshot with the specified filteringsettings and analysissettings as the settings to use for the new snapshot. Default
		/// repository is used.
		/// </summary>
		/// <returns>Newly created snapshot</returns>
		public Snapshot CreateNewSnapshot(FilteringSettings filteringSettings, AnalysisSettings analysisSettings)
		{
			var toReturn = new Snapshot(filteringSettings ?? _filteringSettings.Clone(), analysisSettings ?? _analysisSettings.Clone());
			_loadedSnapshots.Add(toReturn);
			// default repository is always on, start it
			toReturn.Record();
			return toReturn;
		}


		/// <summary>
		/// Creates the new snapshot based on the current default filter and default analysis settings and the given repository to use. The given repository is used by 
		/// another snapshot so snapshots can use globally defined repositories. This overload will not record data.
		/// </summary>
		/// <param name="repositoryToUse">The repository to use.</param>
		/// <returns>Newly created snapshot</returns>
		public Snapshot CreateNewSnapshot(Repository repositoryToUse)
		{
			var toReturn = new Snapshot(_filteringSettings.Clone(), _analysisSettings.Clone(), repositoryToUse);
			_loadedSnapshots.Add(toReturn);
			return toReturn;
		}


		/// <summary>
		/// Unloads the snapshot passed in from the list of loaded snapshots inside the Core. This means the snapshot object is removed from this collection
		/// </summary>
		/// <param name="toUnload">The snapshot to unload.</param>
		public void UnloadSnapshot(Snapshot toUnload)
		{
			if(toUnload == null)
			{
				return;
			}
			// stop the snapshot, as it's now unloaded
			toUnload.Stop();
			_loadedSnapshots.Remove(toUnload);
		}
		

		/// <summary>
		/// Returns the invariant names for the database type passed in
		/// </summary>
		/// <param name="type">Type to get the invariant names for</param>
		/// <returns>List with all possible names of dataproviders supporting adonet, or empty list if no candidates where found.</returns>
		public List<string> GetInvariantNamesForDatabaseType(DatabaseType type)
		{
			return _invariantFactoryNamesPerDbType.GetValue(type) ?? new List<string>();
		}


		/// <summary>
		/// Gets the retriever which obtains the query plan of the command passed in from the respective database, or null if the database type isn't supported.
		/// </summary>
		/// <param name="typeOfDatabase">The type of database.</param>
		/// <param name="executedCommand">The executed command.</param>
		/// <returns>retriever to use</returns>
		public QueryPlanRetrieverBase GetQueryPlanRetriever(DatabaseType typeOfDatabase, Command executedCommand)
		{
			QueryPlanRetrieverBase commandToUse = null;
			switch(typeOfDatabase)
			{
				case DatabaseType.MySQL:
					commandToUse = new MySQLQueryPlanRetriever(executedCommand);
					break;
				case DatabaseType.Oracle:
					commandToUse = new OracleQueryPlanRetriever(executedCommand);
					break;
				case DatabaseType.PostgreSql:
					commandToUse = new PostgreSqlQueryPlanRetriever(executedCommand);
					break;
				case DatabaseType.SQLite:
					commandToUse = new SQLiteQueryPlanRetriever(executedCommand);
					break;
				case DatabaseType.SQLServer:
					commandToUse = new SqlServerQueryPlanRetriever(executedCommand);
					break;
			}

			return commandToUse;
		}


		/// <summary>
		/// Saves the filter, analysis and real-time analysis settings to files
		/// </summary>
		public void SaveSettings()
		{
			var settingsDataRootFolder = CoreUtils.CreateApplicationDataRootFolder();
			var filterSettingsFilename = Path.Combine(settingsDataRootFolder, string.Format(ApplicationConstants.FilterSettingsFilePattern, ApplicationConstants.OrmProfilerVersion));
			var analysisSettingsFilename = Path.Combine(settingsDataRootFolder, string.Format(ApplicationConstants.AnalysisSettingsFilePattern, ApplicationConstants.OrmProfilerVersion));
			var realtimeAnalysisSettingsFilename = Path.Combine(settingsDataRootFolder, string.Format(ApplicationConstants.RealTimeAnalysisSettingsFilePattern, ApplicationConstants.OrmProfilerVersion));

			SerializeSettingsObject(_filteringSettings, filterSettingsFilename);
			SerializeSettingsObject(_analysisSettings, analysisSettingsFilename);
			SerializeSettingsObject(_realTimeAnalysisSettings, realtimeAnalysisSettingsFilename);
		}


		/// <summary>
		/// Loads the filter, analysis and real-time analysis settings from the files
		/// </summary>
		public void LoadSettings()
		{
			var settingsDataRootFolder = CoreUtils.CreateApplicationDataRootFolder();
			var filterSettingsFilename = Path.Combine(settingsDataRootFolder, string.Format(ApplicationConstants.FilterSettingsFilePattern, ApplicationConstants.OrmProfilerVersion));
			var analysisSettingsFilename = Path.Combine(settingsDataRootFolder, string.Format(ApplicationConstants.AnalysisSettingsFilePattern, ApplicationConstants.OrmProfilerVersion));
			var realtimeAnalysisSettingsFilename = Path.Combine(settingsDataRootFolder, string.Format(ApplicationConstants.RealTimeAnalysisSettingsFilePattern, ApplicationConstants.OrmProfilerVersion));

			var filterSettingsToLoad = DeserializeSettingsObject<FilteringSettings>(filterSettingsFilename);
			if(filterSettingsToLoad != null)
			{
				_filteringSettings = filterSettingsToLoad;
			}
			var analysisSettingsToLoad = DeserializeSettingsObject<AnalysisSettings>(analysisSettingsFilename);
			if(analysisSettingsToLoad != null)
			{
				_analysisSettings = analysisSettingsToLoad;
			}
			var realtimeAnalysisSettingsToLoad = DeserializeSettingsObject<RealTimeAnalysisSettings>(realtimeAnalysisSettingsFilename);
			if(realtimeAnalysisSettingsToLoad != null)
			{
				_realTimeAnalysisSettings = realtimeAnalysisSettingsToLoad;
			}
		}


		/// <summary>
		/// Gets the time left description using the current license info in the Core
		/// </summary>
		/// <returns></returns>
		internal string GetTimeLeftDescription()
		{
			return _licenseInfo.GetTimeLeftDescription();
		}


		/// <summary>
		/// Re-verifies the license file, if found.
		/// </summary>
		/// <param name="messageReporterFunc">The message reporter func.</param>
		/// <param name="errorReporterFunc">The error reporter func.</param>
		/// <param name="noLicenseFoundReporterFunc">Function which is called when no license file was found in the startup path</param>
		/// <returns>true if the licensefile was found and could be verified, false otherwise.</returns>
		internal bool ReVerifyLicense(Action<string, string> messageReporterFunc, Action<string, string> errorReporterFunc, Action<string, string> noLicenseFoundReporterFunc)
		{
			_licenseInfo = LicenseVerifier.Verify(_licenseFileContents, messageReporterFunc, errorReporterFunc, noLicenseFoundReporterFunc, _nullDate);
			// by definition a license file is found when an info object is available
			return _licenseInfo != null;
		}

		/// <summary>
		/// Gets the title suffix, e.g. for use in the title bar of the application. If no suffix is needed, will return string.empty.
		/// </summary>
		/// <returns>Suffix to use at the end of the title of the application, e.g. in the titlebar.</returns>
		internal string GetTitleSuffix()
		{
			var toReturn = string.Empty;
			switch(_licenseInfo.TypeOfLicense)
			{
				case LicenseType.Trial:
					toReturn = "  - Trial - ";
					break;
			}
			return toReturn;
		}


		/// <summary>
		/// Sets the null date used for measuring the time passing by after the trial started. Uses the last write time of the trial ended marker file in the
		/// application root folder, if it already exists, otherwise uses DateTime.MinValue. Null date is a UTC time point in time.
		/// </summary>
		/// <remarks>Creates the application root folder if it doesn't exist yet</remarks>
		private void SetNullDate()
		{
			try
			{
				var rootDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationConstants.ApplicationRootFolder);
				if(!Directory.Exists(rootDir))
				{
					Directory.CreateDirectory(rootDir);
				}
				rootDir = Path.Combine(rootDir, ApplicationConstants.TrialEndedMarkerFilename);
				if(File.Exists(rootDir))
				{
					_nullDate = File.GetLastWriteTimeUtc(rootDir);
					return;
				}
				_nullDate = DateTime.MinValue;
			}
			catch(UnauthorizedAccessException)
			{
				_nullDate = DateTime.MinValue;
			}
		}


		/// <summary>
		/// Populates the _invariantFactoryNamesPerDbType map. 
		/// </summary>
		private void InitInvariantFactoryNames()
		{
			_invariantFactoryNamesPerDbType = new Dictionary<DatabaseType, List<string>>();
			_invariantFactoryNamesPerDbType.Add(DatabaseType.DB2, new List<string>() { "IBM.Data.DB2", "DDTek.DB2" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.Firebird, new List<string>() { "FirebirdSql.Data.FirebirdClient" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.Informix, new List<string>() { "IBM.Data.Informix" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.MySQL, new List<string>() { "MySql.Data.MySqlClient", "Devart.Data.MySql", "CoreLab.MySql" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.Odbc, new List<string>() { "System.Data.Odbc" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.OleDB, new List<string>() { "System.Data.OleDb" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.Oracle, new List<string>() { "Oracle.ManagedDataAccess.Client", "Oracle.DataAccess.Client", "System.Data.OracleClient", "DDTek.Oracle",
																						   "Devart.Data.Oracle" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.PostgreSql, new List<string>() { "Npgsql", "Devart.Data.PostgreSql" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.SQLite, new List<string>() { "System.Data.SQLite", "Devart.Data.SQLite" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.SQLServer, new List<string>() { "System.Data.OleDb", "System.Data.SqlClient", "DDTek.SQLServer", "Devart.Data.SqlServer" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.SQLServerCe, new List<string>() { "System.Data.SqlServerCe", "System.Data.SqlServerCe.3.5", "System.Data.SqlServerCe.4.0" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.SybaseASA, new List<string>() { "iAnywhere.Data.SQLAnywhere" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.SybaseASE, new List<string>() { "Sybase.Data.AseClient", "DDTek.Sybase" });
			_invariantFactoryNamesPerDbType.Add(DatabaseType.VistaDB, new List<string>() { "System.Data.VistaDB" });
		}


		/// <summary>
		/// Tries to load an license xml file from the application's startup folder or, if not found there, from the folder of the client core, and loads the contents
		/// into the _licenseFileContents member with an XmlDocument. If the license file is not found, nothing is loaded. If the file can't be loaded or is empty,
		/// _licenseFileContents member is empty and _licenseLoadError is filled with the following error: 
		/// Licensefile "*path*" could not be loaded due to an XML error: *Exception.Message* or the File IO Exception.Message.
		/// </summary>
		private void LoadLicenseFile()
		{
			var pathToFolder = System.Windows.Forms.Application.StartupPath;
			var files = new string[0];
			if(Directory.Exists(pathToFolder))
			{
				files = Directory.GetFiles(pathToFolder, ApplicationConstants.LicenseFilename);
			}
			// if the license file wasn't found in the startup path, look in the client assembly's folder file as well. This can happen when the assemblies are located at a different path than the startup
			// e.g. Visual Studio
			if(files.Length == 0)
			{
				pathToFolder = Path.GetDirectoryName(this.GetType().Assembly.Location);
				if(Directory.Exists(pathToFolder))
				{
					files = Directory.GetFiles(pathToFolder, ApplicationConstants.LicenseFilename);
				}
				if(files.Length == 0)
				{
					// no luck
					return;
				}
			}
			if(_nullDate == DateTime.MinValue)
			{
				_nullDate = File.GetLastAccessTimeUtc(files[0]);
			}

			var doc = new XmlDocument();
			try
			{
				doc.PreserveWhitespace = true;
				doc.Load(files[0]);
			}
			catch(XmlException ex)
			{
				_licenseLoadError = string.Format(@"The license file '{0}' could not be loaded due to an XML error: {2}{2}{1}{2}{2}Application could not start.", files[0], ex.Message, Environment.NewLine);
				return;
			}
			catch(Exception ex2)
			{
				_licenseLoadError = string.Format(@"The license file '{0}' could not be loaded due to the following error: {2}{2}{1}{2}{2}Application could not start.", files[0], ex2.Message, Environment.NewLine);
				return;
			}
			_licenseFileContents = doc.OuterXml;
			if(_licenseFileContents.Trim().Length <= 0)
			{
				_licenseLoadError = string.Format("The license file '{0}' is empty. Application could not start", files[0]);
				return;
			}
			_licenseLoadError = string.Empty;
		}


		/// <summary>
		/// Verifies if the in-memory loaded license data can be used. If so, it continues, otherwise it creates the trial ended marker file or updates its
		/// last write time if it already exists. 
		/// </summary>
		/// <param name="messageReporterFunc">The message reporter func.</param>
		/// <param name="errorReporterFunc">The error reporter func.</param>
		/// <param name="noLicenseFoundReporterFunc">Action which is called when no license file was found.</param>
		private void VerifyLicense(Action<string, string> messageReporterFunc, Action<string, string> errorReporterFunc, Action<string, string> noLicenseFoundReporterFunc)
		{
			if(!string.IsNullOrEmpty(_licenseLoadError))
			{
				_licenseInfo = null;
				if(errorReporterFunc != null)
				{
					errorReporterFunc(_licenseLoadError, "Fatal Error");
				}
				return;
			}

			_licenseInfo = LicenseVerifier.Verify(_licenseFileContents, messageReporterFunc, errorReporterFunc, noLicenseFoundReporterFunc, _nullDate);
			if(_licenseInfo == null)
			{
				var rootDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationConstants.ApplicationRootFolder);
				if(!Directory.Exists(rootDir))
				{
					Directory.CreateDirectory(rootDir);
				}
				rootDir = Path.Combine(rootDir, ApplicationConstants.TrialEndedMarkerFilename);
				if(File.Exists(rootDir))
				{
					File.SetLastWriteTimeUtc(rootDir, DateTime.Now.ToUniversalTime());
					return;
				}
				File.WriteAllText(rootDir, " ");
			}
		}


		/// <summary>
		/// Deserializes a serialized settings object. This could be a filter settings file or analysissettings object. If the object can't be deserialized,
		/// or the file doesn't exist, null is returned and a default object should be used.
		/// </summary>
		/// <typeparam name="T">Type of object to deserialize</typeparam>
		/// <param name="filename">The filename.</param>
		/// <returns>Deserialized settings object or null</returns>
		private T DeserializeSettingsObject<T>(string filename) where T : class
		{
			T objectToReturn = null;
			try
			{
				var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				// deserialize filter settings
				if(File.Exists(filename))
				{
					if((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						using(var memoryStream = new MemoryStream(File.ReadAllBytes(filename)))
						{
							objectToReturn = formatter.Deserialize(memoryStream) as T;
						}                        
					}
					else
					{
						var fs = new FileStream(filename, FileMode.Open);
						objectToReturn = formatter.Deserialize(fs) as T;
						fs.Close();
					}
				}
			}
			catch
			{
				objectToReturn = null;
			}
			return objectToReturn;
		}


		/// <summary>
		/// Serializes the settings object passed in to the destination filename specified. This could be a filter settings file or analysissettings object. 
		/// </summary>
		/// <typeparam name="T">Type of object to serialize</typeparam>
		/// <param name="toSerialize">To object to serialize.</param>
		/// <param name="destinationFilename">The file to which the object is serialized</param>
		private void SerializeSettingsObject<T>(T toSerialize, string destinationFilename) where T : class
		{
			if(toSerialize == null)
			{
				return;
			}
			// if the file is readonly, we simply don't save the state.
			if(File.Exists(destinationFilename) && (File.GetAttributes(destinationFilename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				TraceHelper.TraceLine("CoreState.SerializeSettingsObject", "Can't serialize settings object to file '{0}' because it is marked readonly", destinationFilename);
				return;
			}
			// make sure the path exists
			var destinationPath = Path.GetDirectoryName(destinationFilename);
			if((destinationPath.Length > 0) && !Directory.Exists(destinationPath))
			{
				Directory.CreateDirectory(destinationPath);
			}

			FileStream fileStream = null;
			try
			{
				fileStream = new FileStream(destinationFilename, FileMode.Create);
				var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.Serialize(fileStream, toSerialize);
			}
			catch(DirectoryNotFoundException)
			{
				TraceHelper.TraceLine("CoreState.SerializeSettingsObject", "The path to serialize to wasn't found in filename '{0}'", destinationFilename);
			}
			finally
			{
				if(fileStream != null)
				{
					fileStream.Close();
				}
			}
		}


		#region Class Property Definitions
		/// <summary>
		/// Gets all the loaded snapshots, both on-demand loaded and real-time. It actually returns a copy of the internally stored data structure holding refs to loaded snapshots.
		/// </summary>
		public List<Snapshot> LoadedSnapshots
		{
			get { return _loadedSnapshots.ToList(); }
		}


		/// <summary>
		/// Gets a value indicating whether this instance is initialized (i.e. Initialize was called).
		/// </summary>
		public bool IsInitialized
		{
			get { return !string.IsNullOrEmpty(_applicationStartupPath) && _licenseInfo!=null && !string.IsNullOrEmpty(_licenseFileContents); }
		}


		/// <summary>
		/// Gets the user preferences.
		/// </summary>
		public UserPreferences Preferences
		{
			get { return _preferences; }
		}


		/// <summary>
		/// Gets the filtering settings which are the default settings to use as a new snapshot is created.
		/// </summary>
		public FilteringSettings DefaultFilteringSettings
		{
			get { return _filteringSettings; }
		}


		/// <summary>
		/// Gets the analysis settings which are the default settings to use as a new snapshot is created.
		/// </summary>
		public AnalysisSettings DefaultAnalysisSettings
		{
			get { return _analysisSettings; }
		}


		/// <summary>
		/// Gets the real time analysis settings to use as real-time analysis settings.
		/// </summary>
		public RealTimeAnalysisSettings RealTimeAnalysisSettingsToUse
		{
			get { return _realTimeAnalysisSettings; }
		}


		/// <summary>
		/// Gets the loaded license info. If no license is available this is null and the application should be blocked.
		/// </summary>
		public LicenseInfo LoadedLicenseInfo
		{
			get { return _licenseInfo; }
		}


		/// <summary>
		/// Gets a value indicating whether the license type of the current license info is trial.
		/// </summary>
		public bool IsTrialLicense
		{
			get { return _licenseInfo.TypeOfLicense == LicenseType.Trial; }
		}
		#endregion
	}
}
