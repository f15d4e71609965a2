using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using BRINENOR.Tools.OrmProfiler.Interceptor.Channels;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Core class of the interceptor. Performs initial overwriting of the DbProviderFactory data.
	/// </summary>
	public static class InterceptorCore
	{
		#region Class Member Declarations
		/// <summary>
		/// Guards the one-time rewrite of the provider table, so concurrent Initialize calls can't
		/// both overwrite it.
		/// </summary>
		private static object _factoriesOverwriterLock;
		private static bool _dbProviderFactoriesOverwritten;
		/// <summary>
		/// Volatile so a change made by DisableMessageSending or EnableMessageSending is seen by
		/// other threads on their next check, without taking a lock.
		/// </summary>
		private static volatile bool _messageSendingEnabled;
		private static Dictionary<string, Assembly> _compiledFactoryAssembliesPerAssemblyName;
		private static Dictionary<Type, Type> _profilerDbProviderFactoryTypePerRealConnectionType;
		/// <summary>
		/// Only ever changed through Interlocked.Increment, so ids stay unique across threads. The
		/// first id handed out is 1.
		/// </summary>
		private static long _sequenceId;
		/// <summary>
		/// One flag per thread, so an ignored section on one thread never silences another. The
		/// static constructor's assignment only sets the flag for the thread that runs it; every
		/// other thread starts with the default, false.
		/// </summary>
		[ThreadStatic]
		private static bool _inIgnoredSection;
		#endregion

		/// <summary>
		/// Class constructor
		/// </summary>
		static InterceptorCore()
		{
			_factoriesOverwriterLock = new object();
			_dbProviderFactoriesOverwritten = false;
			_messageSendingEnabled = true;
			_compiledFactoryAssembliesPerAssemblyName = new Dictionary<string, Assembly>();
			_profilerDbProviderFactoryTypePerRealConnectionType = new Dictionary<Type, Type>();
			_sequenceId = 0;
			_inIgnoredSection = false;
			// Both unload and process exit flush the channels, so queued messages can still go out
			// when the host shuts down.
			AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_DomainUnload);
		}


		#region Class property definitions
		/// <summary>
		/// Gets the name of the application using the profiler.
		/// </summary>
		public static string ApplicationName { get; private set; }

		/// <summary>
		/// Gets the unique identifier of this instance of the application using the profiler.
		/// </summary>
		public static Guid ApplicationInstanceId { get; private set; }

		#endregion

		#region Initialization methods

		/// <summary>
		/// Initializes the interceptor without specifying the name of the server running the profiler.
		/// </summary>
		/// <param name="applicationName">Name of the application.</param>
		/// <returns>true when the profiler is enabled, false otherwise</returns>
		public static bool Initialize(string applicationName)
		{
			return Initialize(applicationName, string.Empty, false);
		}


		/// <summary>
		/// Initializes the interceptor.
		/// </summary>
		/// <param name="applicationName">Name of the application.</param>
		/// <param name="serverName">Name of the server running the profiler application. If the server name is non-empty,
		/// messages are sent to the main profiling application running on the server named serverName. If the name is empty
		/// or null, messages are sent to the application on the local system.</param>
		/// <returns>true when the profiler is enabled, false otherwise</returns>
		public static bool Initialize(string applicationName, string serverName)
		{
			return Initialize(applicationName, serverName, false);
		}


		/// <summary>
		/// Gets a new sequence id.
		/// </summary>
		/// <returns>new unique id</returns>
		internal static long GetNewSequenceId()
		{
			return Interlocked.Increment(ref _sequenceId);
		}


		/// <summary>
		/// Initializes the interceptor.
		/// </summary>
		/// <param name="applicationName">Name of the application.</param>
		/// <param name="serverName">Name of the server running the profiler application. If the server name is non-empty,
		/// messages are sent to the main profiling application running on the server named serverName. If the name is empty
		/// or null, messages are sent to the application on the local system.</param>
		/// <param name="useNonGenericFactoryWrappers">if set to <b>true</b> the code will generate custom
		/// data provider factory types which derive from ProfilerDbProviderFactory, which wrap the specific
		/// provider types they are a facade of.</param>
		/// <returns>true when the profiler is enabled, false otherwise</returns>
		private static bool Initialize(string applicationName, string serverName, bool useNonGenericFactoryWrappers)
		{
			bool toReturn = true;
			// A missing setting leaves profiling on. A value that XmlConvert can't read as a
			// boolean is ignored and also leaves it on.
			string enabled = ConfigurationManager.AppSettings[BRINENOR.Tools.OrmProfiler.Shared.ApplicationConstants.OrmProfilerEnableConfigSettingName];
			if(enabled != null)
			{
				try
				{
					// XmlConvert accepts only the XML forms "true", "false", "1" and "0", with
					// surrounding whitespace allowed. "True" in capitals throws and falls back to
					// enabled.
					toReturn = XmlConvert.ToBoolean(enabled);
				}
				catch
				{
					// ignore
				}
			}
			if(toReturn)
			{
				// When no name is given, the AppDomain's friendly name is used, which is usually
				// the executable's file name.
				string application = string.IsNullOrEmpty(applicationName) ? AppDomain.CurrentDomain.FriendlyName : applicationName;
				// The factories are rewritten before the channel is registered. Calling Initialize
				// a second time skips the rewrite, but ApplicationName and ApplicationInstanceId
				// are still replaced.
				OverwriteDbProviderFactories(useNonGenericFactoryWrappers);
				ApplicationName = application;
				ApplicationInstanceId = Guid.NewGuid();
				// register the named pipe channel
				string pipeName = BRINENOR.Tools.OrmProfiler.Shared.ApplicationConstants.NamedPipeName;
				if(!string.IsNullOrEmpty(serverName))
				{
					// The server name is placed in front of the pipe name. For example, server
					// "db1" and pipe name "P" give "\db1\P".
					pipeName = string.Format(@"\{0}\{1}", serverName, BRINENOR.Tools.OrmProfiler.Shared.ApplicationConstants.NamedPipeName);
				}
				// Only the first registered pipe name takes effect. Later calls with a different
				// server are ignored by the dispatcher.
				MessageDispatcher.RegisterNamedPipeChannel(pipeName);
			}
			return toReturn;
		}


		/// <summary>
		/// Registers a channel object which knows how to send profile messages to the profiling application.
		/// </summary>
		/// <param name="channel">The channel.</param>
		public static void RegisterChannel(IChannel channel)
		{
			MessageDispatcher.RegisterChannel(channel);
		}


		#endregion


		/// <summary>
		/// Disables the message sending. Method isn't threadsafe, so if one thread disables the sending, other threads
		/// might not see the updates so they won't see that messages didn't get send out. However, the call ends all
		/// active channels in a thread save manner, that is, messages which are being sent by a thread are finished
		/// first before ending the channel. Most calls done on profiles classes run through a explicit check of the
		/// flag to enable/disable message sending, which allows to prevent that new messages are created, but there
		/// might be calls which will still try to send a message out.
		/// </summary>
		public static void DisableMessageSending()
		{
			_messageSendingEnabled = false;
			MessageDispatcher.DisableMessageSending();
		}


		/// <summary>
		/// Enables the message sending.
		/// </summary>
		public static void EnableMessageSending()
		{
			_messageSendingEnabled = true;
			MessageDispatcher.EnableMessageSending();
		}


		/// <summary>
		/// Begins a section which should be ignored for the profiler, which means that no messages are sent
		/// for the calls made in the same thread until the Begin/End block is finished.
		/// </summary>
		public static void BeginIgnoredSection()
		{
			_inIgnoredSection = true;
		}
		
		
		/// <summary>
		/// Ends a section which should be ignored for the profiler, which means that after the call messages
		/// are sent again for the calls made in the same thread.
		/// </summary>
		public static void EndIgnoredSection()
		{
			_inIgnoredSection = false;
		}

		
		/// <summary>
		/// Flushes all channels currently registered.
		/// </summary>
		public static void Flush()
		{
			MessageDispatcher.Flush();
		}

		
		/// <summary>
		/// Determines whether a message should be created and sent, depending on the state of affairs. If this method
		/// returns false, message shouldn't be created nor sent.
		/// </summary>
		/// <returns>true if a message should be created and sent, false otherwise</returns>
		internal static bool ShouldCreateAndSendMessage()
		{
			// Both conditions must hold: the current thread is not inside an ignored section, and
			// sending is enabled globally.
			return (!_inIgnoredSection && _messageSendingEnabled);
		}

		
		/// <summary>
		/// Overwrites the DB provider factories list
		/// </summary>
		/// <param name="useNonGenericFactoryWrappers">if set to <b>true</b> the code will generate custom
		/// data provider factory types which derive from ProfilerDbProviderFactory, which wrap the specific
		/// provider types they are a facade of.</param>
		private static void OverwriteDbProviderFactories(bool useNonGenericFactoryWrappers)
		{
			lock(_factoriesOverwriterLock)
			{
				// A second call leaves the table alone, so factories are never wrapped twice.
				if(_dbProviderFactoriesOverwritten)
				{
					return;
				}
				// first call GetFactoryClasses(). This method initializes the list so we have something to copy,
				// second call GetDbProviderFactories() to retrieve the static list referenced by the DbProviderFactories class
				DbProviderFactories.GetFactoryClasses();
				// Reads the private static field holding the provider table, so this depends on
				// the framework's internal field names.
				ChangeDbProviderFactoriesStoredtypes(GetDbProviderFactories(), useNonGenericFactoryWrappers);
				_dbProviderFactoriesOverwritten = true;
			}
		}


		/// <summary>
		/// Changes the stored types in the static DataTable holding all information about available factories
		/// </summary>
		/// <param name="dbProvidersTable">DB providers table.</param>
		/// <param name="useNonGenericFactoryWrappers">if set to <b>true</b> the code will generate custom
		/// data provider factory types which derive from ProfilerDbProviderFactory, which wrap the specific
		/// provider types they are a facade of.</param>
		private static void ChangeDbProviderFactoriesStoredtypes(DataTable dbProvidersTable, bool useNonGenericFactoryWrappers)
		{
			// The column is read-only in the framework's table. It is unlocked only while the
			// rewrite runs and locked again at the end.
			dbProvidersTable.Columns["AssemblyQualifiedName"].ReadOnly = false;
			ProviderFactoryCompiler factoryCompiler = null;
			if(useNonGenericFactoryWrappers)
			{
				factoryCompiler = new ProviderFactoryCompiler();
			}
			// Rows are updated in place. DbProviderFactories then builds the profiler wrapper type
			// for every invariant name it resolves afterwards.
			for(int i = 0; i < dbProvidersTable.Rows.Count; i++)
			{
				string providerInvariantName = dbProvidersTable.Rows[i]["InvariantName"].ToString();
				DbProviderFactory factory;
				try
				{
					// The real factory is resolved before its row is rewritten, so it still points
					// at the original provider type.
					factory = DbProviderFactories.GetFactory(providerInvariantName);
				}
				catch
				{
					// it could that the provider configured isn't available on this box or that they're
					// missing from machine.config. If so, continue, so we have the profiler available for every provider
					// available on the machine.
					continue;
				}
				Type profilerFactoryType = factory.GetType();
				if(useNonGenericFactoryWrappers)
				{
					// generate a new type inheriting from ProfilerDbProviderFactory. The compiler will load
					// the new type into the AppDomain. 
					profilerFactoryType = factoryCompiler.CreateWrappingFactoryType(providerInvariantName, factory.GetType());
					// store the assemblies created by the factory compiler so we can un-capture them when we quit
					// Assembly unloading isn't supported.
					_compiledFactoryAssembliesPerAssemblyName[profilerFactoryType.Assembly.FullName] = profilerFactoryType.Assembly;
				}
				else
				{
					// Builds the closed generic type, for example
					// ProfilerDbProviderFactory<SqlClientFactory>, over the real factory type.
					profilerFactoryType = typeof(ProfilerDbProviderFactory<>).MakeGenericType(new [] {factory.GetType()});
				}
				// From here on, GetFactory with this invariant name returns the profiler wrapper
				// instead of the real factory.
				dbProvidersTable.Rows[i]["AssemblyQualifiedName"] = profilerFactoryType.AssemblyQualifiedName;
			}
			if(useNonGenericFactoryWrappers)
			{
				// profiler type assemblies aren't yet in the AppDomain. Hook the AssemblyResolve event so we
				// can load the assemblies we've created on the flight for deserializing ORM mapping data
				AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			}
			dbProvidersTable.Columns["AssemblyQualifiedName"].ReadOnly = true;
		}


		/// <summary>
		/// Handles the AssemblyResolve event of the CurrentDomain control, if type assemblies are created for the factories
		/// this code is used. Not supported for this version.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="System.ResolveEventArgs"/> instance containing the event data.</param>
		/// <returns>Always null</returns>
		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			return null;

		}


		// the dbfactories stuff changed in .NET 4.0
		/// <summary>
		/// Gets the db provider factories, depending on .NET Framework version
		/// </summary>
		/// <returns>DataTable with the static list of db provider factories</returns>
		private static DataTable GetDbProviderFactories()
		{
			Type t = typeof(DbProviderFactories);
			string tableName = "_providerTable";
			// Framework versions before 4 keep the providers in a DataSet field named
			// "_configTable" holding a "DbProviderFactories" table. Version 4 and later keep a
			// DataTable in "_providerTable".
			if(System.Environment.Version.Major < 4)
			{
				tableName = "_configTable";
			}
			// GetField returns null if the field name doesn't exist, and calling GetValue on it
			// then throws.
			object obj = t.GetField(tableName, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			if(System.Environment.Version.Major < 4)
			{
				return ((DataSet)obj).Tables["DbProviderFactories"];
			}
			else
			{
				return (DataTable)obj;
			}
		}


		/// <summary>
		/// Handles the DomainUnload event of the CurrentDomain control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private static void CurrentDomain_DomainUnload(object sender, EventArgs e)
		{
			Flush();
		}
	}
}
