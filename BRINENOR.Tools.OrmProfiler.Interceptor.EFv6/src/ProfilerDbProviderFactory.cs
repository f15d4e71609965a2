namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Reflection;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// DbProviderFactory which wraps another DbProviderFactory and profiles the use of it.
	/// </summary>
	/// <typeparam name="TWrappedFactory">The wrapped provider type</typeparam>
	public class ProfilerDbProviderFactory<TWrappedFactory> : DbProviderFactory, IServiceProvider where TWrappedFactory : DbProviderFactory
	{
		/// <summary>
		/// Static initialization of fields
		/// </summary>
		static ProfilerDbProviderFactory()
		{
			// The static constructor runs once for each closed generic type, so every wrapped
			// provider type gets its own Instance and Reporter.
			ProfilerDbProviderFactory<TWrappedFactory>.Instance = new ProfilerDbProviderFactory<TWrappedFactory>();
			// The reporter is created after Instance, but the instance constructor does not touch
			// Reporter; it is read later, when connections and commands are created.
			ProfilerDbProviderFactory<TWrappedFactory>.Reporter = new ProfilerReporter(SharedUtils.DetermineDatabaseType(typeof(TWrappedFactory)));
		}


		/// <summary>
		/// Constructor. Constructs the wrapper class, using a different ctor. Required as the Instance DbProviderFactory field is create on the base type. With this ctor we can
		/// create a wrapped instance on a specific type using the passed in type parameter.
		/// This ctor is called when the Instance object for this class is created.
		/// </summary>
		public ProfilerDbProviderFactory()
		{
			// The wrapped provider must expose a public static field named Instance, the usual
			// ADO.NET provider convention. If it has none, GetField returns null and this line
			// throws.
			_wrappedFactory = (TWrappedFactory)(typeof(TWrappedFactory).GetField("Instance", BindingFlags.Static|BindingFlags.Public).GetValue(null));
			var wrappedType = typeof(TWrappedFactory);
			// not all db providers support the property CommandTimeout but do have the FIeldInfo with the right name available, special case for CE/Firebird
			_supportsCommandTimeOut = !wrappedType.Name.StartsWith("SqlCe") && !wrappedType.Name.StartsWith("Firebird");
		}


		#region DbProviderFactory override methods
		/// <summary>
		/// Returns a string that represents the current object. Returns the string of the wrapped object.
		/// </summary>
		/// <returns>A string that represent the current wrapper object.</returns>
		public override string ToString()
		{
			return _wrappedFactory.ToString();
		}


		/// <summary>
		/// Gets a new instance of a <see cref="ProfilerDbCommand"/>.
		/// </summary>
		/// <returns>ProfilerDbCommand using a server find command object from the wrapped factory using the same reporter instance as it's factory</returns>
		public override DbCommand CreateCommand()
		{
			return new ProfilerDbCommand(_wrappedFactory.CreateCommand(), ProfilerDbProviderFactory<TWrappedFactory>.Reporter, _supportsCommandTimeOut);
		}


		/// <summary>
		/// Returns a wrapping Command builder.
		/// </summary>
		/// <returns>A new command builder.</returns>
		public override DbCommandBuilder CreateCommandBuilder()
		{
			// The command builder, connection string builder, parameters and enumerator are not
			// wrapped, because they send nothing to the database themselves.
			return _wrappedFactory.CreateCommandBuilder();
		}


		/// <summary>
		/// Creates a new instance of a wrapping connection object
		/// </summary>
		/// <returns>An unopened connection</returns>
		public override DbConnection CreateConnection()
		{
			return new ProfilerDbConnection(_wrappedFactory.CreateConnection(), this, ProfilerDbProviderFactory<TWrappedFactory>.Reporter);
		}


		/// <summary>
		/// Returns a new instance of a connetionstringbuilder.
		/// </summary>
		/// <returns>A new connection string builder.</returns>
		public override DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			return _wrappedFactory.CreateConnectionStringBuilder();
		}


		/// <summary>
		/// Creates a new instance of a DataAdapter, using a <see cref="ProfilerDbDataAdapter"/>
		/// </summary>
		/// <returns>DataAdapter which uses wrapping classes</returns>
		public override DbDataAdapter CreateDataAdapter()
		{
			return new ProfilerDbDataAdapter(_wrappedFactory.CreateDataAdapter(), this, ProfilerDbProviderFactory<TWrappedFactory>.Reporter);
		}


		/// <summary>
		/// Returns a datasourceEnumerator.
		/// </summary>
		/// <returns>data source enumerator</returns>
		public override DbDataSourceEnumerator CreateDataSourceEnumerator()
		{
			return _wrappedFactory.CreateDataSourceEnumerator();
		}


		/// <summary>
		/// Creates a parameter using the wrapped object.
		/// </summary>
		/// <returns>An unbounded, unfilled parameter object of the specific type for the underlying DBMS</returns>
		public override DbParameter CreateParameter()
		{
			return _wrappedFactory.CreateParameter();
		}


		/// <summary>
		/// Creates a new object that represents the required security code access for the provider
		/// </summary>
		/// <param name="state">Permission state, ignored</param>
		/// <returns>The correct code access permission for the underlying DBMS</returns>
		public override System.Security.CodeAccessPermission CreatePermission(System.Security.Permissions.PermissionState state)
		{
			return _wrappedFactory.CreatePermission(state);
		}


		/// <summary>
		/// Gets a value indicating whether the wrapped factory can create a data source enumerator.
		/// </summary>
		public override bool CanCreateDataSourceEnumerator
		{
			get { return _wrappedFactory.CanCreateDataSourceEnumerator; }
		}

		/// <summary>
		/// Returns the service object of the wrapped provider
		/// </summary>
		/// <param name="serviceType">Type to provide service for</param>
		/// <returns>the service object of the wrapped provider</returns>
		public object GetService(Type serviceType)
		{
			// Asking for this wrapper's own type returns the wrapped factory, so code can get to
			// the real provider through the service interface.
			if(serviceType == this.GetType())
			{
				return _wrappedFactory;
			}

			var toReturn = _wrappedFactory as IServiceProvider;
			if(toReturn == null)
			{
				return null;
			}
			var returnedServiceType = toReturn.GetService(serviceType);

			// Entity Framework gets its provider services through this call. Wrapping them here
			// makes the command definitions it builds also produce profiling commands.
			var dbProviderServices = returnedServiceType as System.Data.Entity.Core.Common.DbProviderServices;
			if(dbProviderServices == null)
			{
				// Any service other than DbProviderServices, including null, is passed through
				// unchanged.
				return returnedServiceType;
			}

			return new ProfilerDbProviderServices(dbProviderServices, ProfilerDbProviderFactory<TWrappedFactory>.Reporter, _supportsCommandTimeOut);
		}
		#endregion


		#region Class Member Declarations
		/// <summary>
		/// Shared instance of this factory.
		/// </summary>
		public static ProfilerDbProviderFactory<TWrappedFactory> Instance;

		/// <summary>
		/// Shared instance of profiler reporter in this class
		/// </summary>
		public static ProfilerReporter Reporter;

		/// <summary>
		/// Field to keep instance of wrapped factory
		/// </summary>
		private readonly TWrappedFactory _wrappedFactory;

		/// <summary>
		/// Indicated whether this provider supports CommandTimeOut, which not all providers do. Use of ProfilerDbCommand and wrapped command instances are
		/// synced in this field.
		/// </summary>
		private readonly bool _supportsCommandTimeOut;
		#endregion
	}
}
