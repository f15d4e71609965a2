using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Interceptor Core. Replaces an underlying DbProviderFactory type with a profiling version of it: the overridden type will 
	/// create a profiling version types instead of the default underlying ones. e.g. MySqlConnection will be replaced by ProfilerDbConnection 
	/// which serves a proxy to a MySqlConnection. 
	/// </summary>
	/// <remarks>
	/// To properly test queries, calls should bypass the cache in the DbProviderFactories. Otherwise one can't change the types in a DbProviderFactory and expect
	/// those changes actually line up!
	/// Make sure you call <see cref="Initialize"/> before querying any data from a database, otherwise the profiler won't pick it up!
	/// </remarks>
	public static class InterceptorCore
	{
		#region Class Member Declarations
		/// <summary>
		/// Guards the one-time rewrite of the provider table so concurrent Initialize calls patch
		/// it only once.
		/// </summary>
		private static object _factoriesOverwriterLock;
		private static bool _dbProviderFactoriesOverwritten;
		/// <summary>
		/// Volatile so a pause or resume from one thread is seen by command threads without a lock.
		/// </summary>
		private static volatile bool _messageSendingEnabled;
		/// <summary>
		/// Keyed on the assembly full name of each generated wrapping factory; filled only when
		/// non-generic wrappers are used.
		/// </summary>
		private static Dictionary<string, Assembly> _compiledFactoryAssembliesPerAssemblyName;
		/// <summary>
		/// Maps a real provider connection type to the profiling factory type that wraps it; the
		/// lookup used by every resolver and connection factory wrapper.
		/// </summary>
		private static Dictionary<Type, Type> _profilerDbProviderFactoryTypePerRealConnectionType;
		/// <summary>
		/// Incremented with Interlocked, so the first id handed out is 1.
		/// </summary>
		private static long _sequenceId;
		/// <summary>
		/// Thread-static, so an ignored section on one thread never silences messages created on
		/// another thread.
		/// </summary>
		[ThreadStatic] private static bool _inIgnoredSection;
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets the name of the application.
		/// </summary>
		public static string ApplicationName { get; private set; }
		/// <summary>
		/// Gets the application instance id.
		/// </summary>
		public static Guid ApplicationInstanceId { get; private set; }
		#endregion

		#region Class Constructor
		/// <summary>
		/// Hooks both unload and process exit to flush, so queued messages are sent before the
		/// process or domain goes away.
		/// </summary>
		static InterceptorCore()
		{
			// Initialization of static members
			_factoriesOverwriterLock = new object();
			_dbProviderFactoriesOverwritten = false;		// must be done explicitly because of thread-safe static initialization
			_messageSendingEnabled = true;
			_compiledFactoryAssembliesPerAssemblyName = new Dictionary<string,Assembly>();
			_profilerDbProviderFactoryTypePerRealConnectionType = new Dictionary<Type,Type>();
			_sequenceId = 0;
			// Sets only the value on the thread running the static constructor; every other thread
			// starts from the default false.
			_inIgnoredSection = false;
			AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_DomainUnload);
		}
		#endregion

		#region Class Begin/End/Flush Methods
		/// <summary>
		/// Initializes the interceptor using the given application name (used for identifying the application in OrmProfiler) 
		/// to the local machine.
		/// </summary>
		/// <param name="applicationName">Name of the application to identify with.</param>
		/// <returns></returns>
		/// <remarks>
		/// Make sure you call Initialize before you query any data from a database!
		/// </remarks>
		/// <exception cref="SystemOverwriteVerificationFailedException">Thrown when the InterceptorCore failed to replace the underlying
		/// DbProviderFactory class.</exception>
		public static bool Initialize(string applicationName)
		{
			return Initialize(applicationName, string.Empty, false);
		}


		/// <summary>
		/// Initializes the interceptor using the given application name (used for identifying the application in OrmProfiler) 
		/// to servername.
		/// </summary>
		/// <param name="applicationName">Name of the application to identify with.</param>
		/// <param name="serverName">Name of the server to connect to.</param>
		/// <returns></returns>
		/// <remarks>
		/// Make sure you call Initialize before you query any data from a database!
		/// </remarks>
		/// <exception cref="SystemOverwriteVerificationFailedException">Thrown when the InterceptorCore failed to replace the underlying
		/// DbProviderFactory class.</exception>
		public static bool Initialize(string applicationName, string serverName)
		{
			return Initialize(applicationName, serverName, false);
		}


		/// <summary>
		/// Internal method to initialize the interceptor core 
		/// </summary>
		/// <param name="applicationName">Name of the application to identify with.</param>
		/// <param name="serverName">Name of the server to connect to. If empty, the default locahost is used</param>
		/// <param name="useNonGenericFactoryWrappers">If true, non generic wrapping factories are created, false, older generic wrapping factories are used</param>
		/// <returns></returns>
		private static bool Initialize(string applicationName, string serverName, bool useNonGenericFactoryWrappers)
		{
			bool toReturn = true;
			// check if we have to disable the OrmProfiler
			string appSettingValue = ConfigurationManager.AppSettings[ApplicationConstants.OrmProfilerEnableConfigSettingName];
			// A missing setting keeps profiling on; an unparsable value is swallowed and also
			// keeps it on.
			if(appSettingValue != null)
			{
				try
				{
					// Uses XML boolean rules, so "true", "false", "1" and "0" are accepted.
					toReturn = XmlConvert.ToBoolean(appSettingValue);
				}
				catch
				{ }
			}
			if(toReturn)
			{
				// An empty or null name falls back to the AppDomain friendly name.
				string appName = string.IsNullOrEmpty(applicationName) ? AppDomain.CurrentDomain.FriendlyName : applicationName;
				// Must run before any data access, because the cached provider table is patched in
				// place and factories created earlier keep their real types.
				OverwriteDbProviderFactories(useNonGenericFactoryWrappers);
				ApplicationName = appName;
				// A new id on every call, so each Initialize gives this process a fresh identity
				// in the profiler.
				ApplicationInstanceId = Guid.NewGuid();
				string pipeName = ApplicationConstants.NamedPipeName;
				if(!string.IsNullOrEmpty(serverName))
				{
					// Prefixes the server name to the pipe name; with no server the bare pipe name
					// is used.
					pipeName = string.Format("\\{0}\\{1}", serverName, ApplicationConstants.NamedPipeName);
				}
				// Only the first pipe registration takes effect; later calls with another server
				// name are ignored by the dispatcher.
				MessageDispatcher.RegisterNamedPipeChannel(pipeName);
				// register our DbConfiguration with the right values for the EF6 replaced services.
				DbConfiguration.Loaded -= DbConfiguration_Loaded;
				DbConfiguration.Loaded += DbConfiguration_Loaded;
			}
			return toReturn;
		}
		

		/// <summary>
		/// Manually registers a channel for sending messages to OrmProfiler with. If you want to use a custom channel, create it
		/// and pass it here. Because channels are subscribing by an AppDomain, you've to create for each channel you called us for, a new channel.
		/// </summary>
		/// <param name="channel">The channel.</param>
		/// <remarks>This can be useful if the machine where the app runs on and the machine where OrmProfiler runs on, are not in the
		/// same domain</remarks>
		public static void RegisterChannel(BRINENOR.Tools.OrmProfiler.Interceptor.Channels.IChannel channel)
		{
			MessageDispatcher.RegisterChannel(channel);
		}


		/// <summary>
		/// Disables all message sending and message creation.
		/// </summary>
		public static void DisableMessageSending()
		{
			_messageSendingEnabled = false;
			MessageDispatcher.DisableMessageSending();
		}


		/// <summary>
		/// Enables all message sending (and message creation) again.
		/// </summary>
		public static void EnableMessageSending()
		{
			_messageSendingEnabled = true;
			MessageDispatcher.EnableMessageSending();
		}

		
		/// <summary>
		/// Begins an ignoring section. Every message created on this thread inside this section will be ignored. This is useful for e.g. nhibernate
		/// profiling which opens its own connection usually to determine the table the InsertCommand. It executes thus queries which aren't required
		/// for the profiled application.
		/// Call EndIgnoredSection to end this section.
		/// </summary>
		public static void BeginIgnoredSection()
		{
			// Sets the flag only for the calling thread; begin and end must be called on the same
			// thread.
			_inIgnoredSection = true;
		}


		/// <summary>
		/// Ends the ignorning section, which was started. Every message created after this call will be handled as usual.
		/// </summary>
		public static void EndIgnoredSection()
		{
			_inIgnoredSection = false;
		}

		
		/// <summary>
		/// Flushes the message subsystem. Makes sure all the messages are processed, before execution is returned back to the caller.
		/// </summary>
		public static void Flush()
		{
			MessageDispatcher.Flush();
		}
		#endregion

		#region Class Internal Methods
		/// <summary>
		/// Gets a new sequence id.
		/// </summary>
		/// <returns>A new sequence id.</returns>
		internal static long GetNewSequenceId()
		{
			// Thread-safe and strictly increasing across threads within the AppDomain.
			return Interlocked.Increment(ref _sequenceId);
		}


		/// <summary>
		/// Checks if the interceptor is really sending messages out, or if lasy message creation is interrupted.
		/// </summary>
		/// <returns></returns>
		internal static bool ShouldCreateAndSendMessage()
		{
			// Both a per-thread ignored section and the global switch suppress messages; either
			// one alone is enough.
			return !_inIgnoredSection && _messageSendingEnabled;
		}


		/// <summary>
		/// Overwrites the DbProviderFactories class, which is a class to construct DbProviderFactory instances via Static overloads in the 
		/// DbProviderFactories class.
		/// </summary>
		/// <exception cref="SystemOverwriteVerificationFailedException">Thrown when the InterceptorCore failed to replace the underlying
		/// DbProviderFactory class.</exception>
		/// <exception cref="SystemPatchingException">Thrown when systempatching failed</exception>
		private static void OverwriteDbProviderFactories(bool useNonGenericFactoryWrappers)
		{
			lock(_factoriesOverwriterLock)
			{
				// Makes repeated Initialize calls cheap and prevents wrapping an already wrapped
				// factory type.
				if(_dbProviderFactoriesOverwritten)
				{
					return;
				}

				// By calling this static method, the DbProviderFactories type will initialize itself and will load and cache provider types.
				// we then are able to iterate over the cached instances and replace them with our own. We will then overwrite the cached
				// table and will inject it. This will then result in all calls from anywhere to use our table, instead of the original. 
				// It is therefore important to call Initialize() before any data access happens, otherwise our table won't be used.
				DbProviderFactories.GetFactoryClasses();
				// Reads the private provider table by reflection, so this depends on the field
				// names of the runtime in use.
				ChangeDbProviderFactoriesStoredtypes(GetDbProviderFactories(), useNonGenericFactoryWrappers);
				// Set only after the patch succeeds; an exception leaves it false so a later call
				// tries again.
				_dbProviderFactoriesOverwritten = true;
			}
		}


		/// <summary>
		/// Iterates over the stored types and changes them to our profiling types
		/// </summary>
		/// <param name="dbProvidersTable">The db providers table.</param>
		/// <param name="useNonGenericFactoryWrappers">If true non generic factory wrappers are constructed and used</param>
		private static void ChangeDbProviderFactoriesStoredtypes(DataTable dbProvidersTable, bool useNonGenericFactoryWrappers)
		{
			// The column is read-only in the framework table; it is unlocked here and locked again
			// at the end.
			dbProvidersTable.Columns["AssemblyQualifiedName"].ReadOnly = false;
			ProviderFactoryCompiler compiler = null;
			if(useNonGenericFactoryWrappers)
			{
				// Only created for the non-generic path; it stays null otherwise, so it must not
				// be used outside that branch.
				compiler = new ProviderFactoryCompiler();
			}
			for(int i = 0; i < dbProvidersTable.Rows.Count; i++)
			{
				string invariantName = dbProvidersTable.Rows[i]["InvariantName"].ToString();
				DbProviderFactory factory;
				try
				{
					// Providers listed in configuration but not loadable are skipped and keep
					// their original row.
					factory = DbProviderFactories.GetFactory(invariantName);
				}
				catch
				{
					continue;
				}
				Type toUse = factory.GetType();
				if(useNonGenericFactoryWrappers)
				{
					// Create a new compiled wrapping factory assembly which will get us a wrapping factory with 
					// which we create then the wrapping connection. This wrapping connection will report its 
					// activity to the OrmProfiler. The reason this doesn't work for profiling by specifying the 
					// app.config file, is that Microsoft hard-coded the type constructed for a particular invariantname
					// and also construct it, instead of relying on an abstract type which types us out of it the way
					// we want it. Therefore we've to do this by first getting an actual instance, which is wrapped
					// etc. with help of a compiled type construction, but every next instance is a real factory
					// of the real provider. Therefore we hook in on the creation of connection which is for every
					// possible provider which uses ADO.NET the norm. The only remaining issue is the cached table
					// but we've a provider resolver in place which can be queried for an instance given a type.
					// From the type we can then look it up in our dictionary which maps real connection types to wrapping
					// connections.

					// Create the wrapping factory type
					toUse = compiler.CreateWrappingFactoryType(invariantName, toUse);
					// Cache the assembly on its simple name
					_compiledFactoryAssembliesPerAssemblyName[toUse.Assembly.FullName] = toUse.Assembly;
				}
				else
				{
					// Facging a factory Type so the profiler intercepts the factory and is able to intercept the used connection
					toUse = typeof(ProfilerDbProviderFactory<>).MakeGenericType(new Type[] { factory.GetType() });
				}
				
				// create a connection to find the underlying connection type 
				DbConnection testConnection = null;
				try
				{
					// A throwing provider keeps its original row and gets no entry in the
					// connection type map.
					testConnection = factory.CreateConnection();
				}
				catch
				{
					// unsupported / plugin not installed. skip
					continue;
				}
				// A provider that returns a null connection cannot be mapped, so its row is left
				// unchanged.
				if(testConnection != null)
				{
					// Keyed on the real connection type so a connection seen later can be traced
					// back to its profiling factory; a duplicate type overwrites the earlier
					// entry.
					_profilerDbProviderFactoryTypePerRealConnectionType[testConnection.GetType()] = toUse;
					// From now on every DbProviderFactories.GetFactory for this invariant name
					// builds the profiling type.
					dbProvidersTable.Rows[i]["AssemblyQualifiedName"] = toUse.AssemblyQualifiedName;
				}
			}

			if(useNonGenericFactoryWrappers)
			{
				AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
			}
			dbProvidersTable.Columns["AssemblyQualifiedName"].ReadOnly = true;
		}


		/// <summary>
		/// Handles the AssemblyResolve event of the CurrentDomain control. this is called if the CLR is unable to load an assembly.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="System.ResolveEventArgs"/> instance containing the event data.</param>
		/// <returns>The assembly loaded, or null if not loaded.</returns>
		static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			return null;
		}


		/// <summary>
		/// Reiterates and return the stored table.
		/// </summary>
		/// <returns>
		/// The stored table.
		/// </returns>
		/// <exception cref="SystemOverwriteVerificationFailedException">Thrown when the table in DbProviderFactories is not of the correct type;
		/// It also thrown when the detected type doesn't return an instance of this table</exception>
		/// <exception cref="InvalidOperationException">Thrown when the table in DbProviderFactories is not of the correct type</exception>
		private static DataTable GetDbProviderFactories()
		{
			Type providerType = typeof(DbProviderFactories);
			string tableFieldName = "_providerTable";
			// Before version 4 the table sits inside a DataSet under another field name.
			if(Environment.Version.Major < 4)
			{
				tableFieldName = "_configTable";
			}
			// Throws a NullReferenceException if the private field is not found on this runtime.
			object toReturn = providerType.GetField(tableFieldName, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			if(Environment.Version.Major < 4)
			{
				return ((DataSet)toReturn).Tables["DbProviderFactories"] ;
			}
			else
			{
				return (DataTable) toReturn;
			}
		}
		
		
		/// <summary>
		/// Eventhandler which is called when a dbconfiguration has loaded and is about to be used. We replace the used dbprovider
		/// services and the iDbConnection factory with our wrapping instances. We also replace the (i)DbProviderFactoryResolver with ours.
		/// This resolver then uses our cached lookup dictionary to actually map to the right, wrapping provider factory. 
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Data.Entity.Infrastructure.DependencyResolution.DbConfigurationLoadedEventArgs"/> instance containing the event data.</param>
		private static void DbConfiguration_Loaded(object sender, DbConfigurationLoadedEventArgs e)
		{
			// EF6 services are replaced on configuration load because EF resolves providers
			// through its own dependency resolution rather than the patched table alone.
			e.ReplaceService<DbProviderServices>((s, o) => WrapDbProviderServices(s));
			e.ReplaceService<IDbConnectionFactory>((s, o) => WrapIDbConnectionFactory(s));
			// intercept the GetServices when type is IProviderInvariantName
			e.AddDependencyResolver(new InvariantNameResolver(), true);
			e.ReplaceService<IDbProviderFactoryResolver>((s, o) => WrapDbProviderFactoryResolver(s));
		}


		/// <summary>
		/// Wraps the i db provider factory resolver passed in into our own so we can intercept the call to get the right provider factory type.
		/// </summary>
		/// <param name="s">The resolver to wrap.</param>
		/// <returns>our profiling provider factoryresolver with s inside</returns>
		private static IDbProviderFactoryResolver WrapDbProviderFactoryResolver(IDbProviderFactoryResolver s)
		{
			return new ProfilerDbProviderFactoryResolver(s);
		}


		/// <summary>
		/// Wraps the i db connection factory with a profiling factory, which can create the right connection instance. This is used when EF6 is using
		/// the service route instead of the dependency resolution approach.
		/// </summary>
		/// <param name="toWrap">The connection factory to wrap.</param>
		/// <returns>the toWrap connection factory wrapped in a profiling connection factory</returns>
		private static IDbConnectionFactory WrapIDbConnectionFactory(IDbConnectionFactory toWrap)
		{
			// The dummy string only serves to learn the connection type the factory produces; the
			// connection is not opened.
			DbConnection toWrapConnection = toWrap.CreateConnection("dummy");
			Type toWrapConnectionType = toWrapConnection.GetType();
			// find the actual connection type by unwrapping it, otherwise we wrap a profiling connection in a profiling connection in a profiling connection
			// which causes a massive and unexpected performance degration
			ProfilerDbConnection profiledConnection = toWrapConnection as ProfilerDbConnection;
			// Unwrapping here stops a profiling connection being wrapped again on each reload,
			// which would nest wrappers and time every call several times.
			if(profiledConnection != null)
			{
				toWrapConnectionType = profiledConnection.WrappedConnection.GetType();
			}

			Type providerFactoryTypeToUse;
			var dbProviderFactory = GetDbProviderFactoryForConnectionType(toWrapConnectionType, out providerFactoryTypeToUse);
			// Connection types absent from the map are returned untouched, so unprofiled providers
			// keep working.
			if(dbProviderFactory == null)
			{
				// no one wants to profile this.
				return toWrap;
			}

			// Every profiling factory type must expose a public static Reporter field; a missing
			// field throws here.
			ProfilerReporter reporter = (ProfilerReporter)providerFactoryTypeToUse.GetField("Reporter", BindingFlags.Static | BindingFlags.Public).GetValue(null);
			return new ProfilerDbConnectionFactory(toWrap, dbProviderFactory, reporter, profiledConnection != null);
		}
		

		/// <summary>
		/// Wraps the db provider services passed in with our own version so we can intercept the call to get the right command definition type.
		/// </summary>
		/// <param name="toWrap">The services to wrap.</param>
		/// <returns></returns>
		private static DbProviderServices WrapDbProviderServices(DbProviderServices toWrap)
		{
			// Null passes through so EF keeps its own handling for an absent service.
			if(toWrap == null)
			{
				return null;
			}
			var dbType = SharedUtils.DetermineDatabaseType(toWrap.GetType());
			var allowProvidersToOverwiteCommandTimeout = true;
			// For these two database types a CommandTimeout set on the wrapper is dropped rather
			// than forwarded.
			if(dbType == DatabaseType.Firebird || dbType == DatabaseType.PostgreSql)
			{
				// both the native PG client and the ClassicADO client don't support the command timeout property
				// so tell the profiler props not to support it
				allowProvidersToOverwiteCommandTimeout = false;
			}
			return new ProfilerDbProviderServices(toWrap, new ProfilerReporter(dbType), allowProvidersToOverwiteCommandTimeout);
		}


		/// <summary>
		/// Finds the profiler factory type based on connection type.
		/// </summary>
		/// <param name="connectionType">Type of the connection.</param>
		/// <returns></returns>
		internal static Type FindProfilerFactoryTypeBasedOnConnectionType(Type connectionType)
		{
			Type toReturn;
			// Returns null for an unknown connection type.
			_profilerDbProviderFactoryTypePerRealConnectionType.TryGetValue(connectionType, out toReturn);
			return toReturn;
		}


		/// <summary>
		/// Gets the db provider factory for connection type.
		/// </summary>
		/// <param name="connectionType">Type of the connection.</param>
		/// <param name="dbProviderFactoryType">Type of the factory with which to create connections.</param>
		/// <returns></returns>
		internal static DbProviderFactory GetDbProviderFactoryForConnectionType(Type connectionType, out Type dbProviderFactoryType)
		{
			dbProviderFactoryType = null;
			if(!_profilerDbProviderFactoryTypePerRealConnectionType.TryGetValue(connectionType, out dbProviderFactoryType))
			{
				return null;
			}

			// Every profiling factory type must expose a public static Instance field holding its
			// singleton.
			return (DbProviderFactory)dbProviderFactoryType.GetField("Instance", BindingFlags.Static | BindingFlags.Public).GetValue(null);
		}
		#endregion
	
		#region Class EventHandlers
		/// <summary>
		/// Handles the Unload event of the CurrentDomain control. Makes sure all messages are flushed out, and the dispatcher is unloaded gracefully.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		static void CurrentDomain_DomainUnload(object sender, EventArgs e)
		{
			// Runs on both unload and process exit, so a flush can happen twice; channels must
			// tolerate that.
			Flush();
		}
		#endregion
	}
}
