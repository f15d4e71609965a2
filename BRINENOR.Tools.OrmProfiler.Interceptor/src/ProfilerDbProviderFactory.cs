using System;
using System.Data.Common;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using BRINENOR.Tools.OrmProfiler.Shared;


namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Generic wrapping DbProviderFactory implementation. It will return profiler wrappers around wrapped DbProviderFactory derived type TWrappedFactory.
	/// </summary>
	/// <typeparam name="TWrappedFactory">The type of the wrapped factory.</typeparam>
	/// <remarks>The wrapped factory created is based on the factory TWrappedFactory uses as its singleton/instance.</remarks>
	public class ProfilerDbProviderFactory<TWrappedFactory> : DbProviderFactory, IServiceProvider where TWrappedFactory : DbProviderFactory
	{
		#region Class Member Declarations
		/// <summary>
		/// Mandatory singleton
		/// </summary>
		public static ProfilerDbProviderFactory<TWrappedFactory> Instance;

		/// <summary>
		/// Reporter instance to use for reporting activity to the profiler app.
		/// </summary>
		public static ProfilerReporter Reporter;

		/// <summary>
		/// Holds the provider's own singleton, read through its public static Instance field; every
		/// Create call is delegated to it.
		/// </summary>
		private readonly TWrappedFactory _wrappedFactory;
		/// <summary>
		/// False for providers whose type name starts with SqlCe or Firebird. It is passed on to
		/// every wrapped command and to the provider services.
		/// </summary>
		private readonly bool _supportsCommandTimeOut;
		#endregion

		#region Ctors & static initializer
		/// <summary>
		/// Initializes the <see cref="ProfilerDbProviderFactory&lt;TWrappedFactory&gt;"/> class.
		/// </summary>
		static ProfilerDbProviderFactory()
		{
			// Both statics are set once per closed generic type, for example once for each
			// distinct TWrappedFactory.
			Instance = new ProfilerDbProviderFactory<TWrappedFactory>();
			Reporter = new ProfilerReporter(SharedUtils.DetermineDatabaseType(typeof(TWrappedFactory)));
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbProviderFactory&lt;TWrappedFactory&gt;"/> class.
		/// </summary>
		public ProfilerDbProviderFactory()
		{
			// Throws if TWrappedFactory has no public static field named Instance; ADO.NET
			// provider factories are expected to expose one.
			this._wrappedFactory = (TWrappedFactory)typeof(TWrappedFactory).GetField("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
			var wft = typeof(TWrappedFactory);
			// This check uses the type name only, without its namespace. A type named
			// SqlCeProviderFactory would match, for example.
			this._supportsCommandTimeOut = !(wft.Name.StartsWith("SqlCe") || wft.Name.StartsWith("Firebird"));
		}
		#endregion

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _wrappedFactory.ToString();
		}


		#region DbProviderFactory methods
		/// <summary>
		/// Creates a DbCommand object.
		/// </summary>
		/// <returns>
		/// A ProfilerDbCommand object wrapping a TWrappedFactory derived DbCommand implementation object.
		/// </returns>
		public override DbCommand CreateCommand()
		{
			return new ProfilerDbCommand(this._wrappedFactory.CreateCommand(), Reporter, this._supportsCommandTimeOut);
		}

		/// <summary>
		/// Creates a DbCommandBuilder object.
		/// </summary>
		/// <returns>A TWrappedFactory derived DbCommandBuilder implementation object.</returns>
		public override DbCommandBuilder CreateCommandBuilder()
		{
			// Builders, parameters, string builders and enumerators are returned unwrapped,
			// because they do not run anything against the database.
			return this._wrappedFactory.CreateCommandBuilder();
		}

		/// <summary>
		/// Creates a DbConnection object.
		/// </summary>
		/// <returns>
		/// A ProfilerDbConnection object wrapping a TWrappedFactory derived DbConnection implementation object.
		/// </returns>
		public override DbConnection CreateConnection()
		{
			return new ProfilerDbConnection(this._wrappedFactory.CreateConnection(), this, Reporter);
		}

		/// <summary>
		/// Creates a DbConnectionStringBuilder instance.
		/// </summary>
		/// <returns>
		/// A TWrappedFactory derived implementation object.
		/// </returns>
		public override DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			return this._wrappedFactory.CreateConnectionStringBuilder();
		}

		/// <summary>
		/// Creates a DbDataAdapter object.
		/// </summary>
		/// <returns>
		/// A ProfilerDbDataAdapter object wrapping a TWrappedFactory derived DbDataAdapter implementation object.
		/// </returns>
		public override DbDataAdapter CreateDataAdapter()
		{
			return new ProfilerDbDataAdapter(this._wrappedFactory.CreateDataAdapter(), this, Reporter);
		}

		/// <summary>
		/// Creates a DataSourceEnumerator object.
		/// </summary>
		/// <returns>
		/// A TWrappedFactory derived DataSourceEnumerator implementation object.
		/// </returns>
		/// <exception cref="T:System.NotSupportedException" />
		public override DbDataSourceEnumerator CreateDataSourceEnumerator()
		{
			return this._wrappedFactory.CreateDataSourceEnumerator();
		}

		/// <summary>
		/// Creates a DbParameter object.
		/// </summary>
		/// <returns>
		/// A TWrappedFactory derived DbParameter implementation object.
		/// </returns>
		public override DbParameter CreateParameter()
		{
			return this._wrappedFactory.CreateParameter();
		}

		/// <summary>
		/// Creates a CodeAccessPermission object.
		/// </summary>
		/// <returns>
		/// A TWrappedFactory derived CodeAccessPermission object.
		/// </returns>
		/// <param name="state">Specifies whether the permission should have all access, no access, or some access.</param>
		public override CodeAccessPermission CreatePermission(PermissionState state)
		{
			return _wrappedFactory.CreatePermission(state);
		}

		/// <summary>
		/// When overridden in a derived class, gets a value indicating whether the provider can create a datasource enumerator.
		/// </summary>
		/// <returns>
		/// A TWrappedFactory derived datasource enumerator value.
		/// </returns>
		public override bool CanCreateDataSourceEnumerator
		{
			get { return _wrappedFactory.CanCreateDataSourceEnumerator; }
		}
		#endregion

		#region IServiceProvider Members
		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		/// <param name="serviceType">An object that specifies the type of service object to get.</param>
		/// <returns>
		/// A service object of type <paramref name="serviceType"/>.
		/// </returns>
		/// <exception cref="NotSupportedException">If no service object of type <paramref name="serviceType"/> exists, and a new service can't be created.</exception>
		public object GetService(Type serviceType)
		{
			// Asking for this wrapper's own type returns the inner factory, which gives a caller a
			// way to reach the real provider.
			if (serviceType == GetType())
			{
				return _wrappedFactory;
			}
			var provider = _wrappedFactory as IServiceProvider;
			if (provider == null)
			{
				// A wrapped factory that does not implement IServiceProvider yields null for every
				// other service type.
				return null;
			}
			object result = provider.GetService(serviceType);
			var ps = result as DbProviderServices;
			if (ps == null)
			{
				return result;
			}
			// Entity Framework provider services are wrapped so the command definitions they
			// create also report to the profiler; other services pass through.
			return new ProfilerDbProviderServices(ps, Reporter, this._supportsCommandTimeOut);
		}
		#endregion
	}
}
