namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Data.Entity.Core.Common;
	using System.Data.Entity.Core.Common.CommandTrees;
	using System.Data.Entity.Core.Metadata.Edm;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// Wrapper class for the dbproviderfactory provider services, so all db statements from entity framework are also profile enabled
	/// </summary>
	public class ProfilerDbProviderServices : DbProviderServices
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbProviderServices" /> class.
		/// </summary>
		/// <param name="wrappedServices">The wrapped services.</param>
		/// <param name="reporter">The reporter.</param>
		/// <param name="supportsCommandTimeout">if set to true the underlying db provider supports the property commandtimeout for DBCommands.</param>
		public ProfilerDbProviderServices(DbProviderServices wrappedServices, ProfilerReporter reporter, bool supportsCommandTimeout)
		{
			ArgumentVerifier.CantBeNull(wrappedServices, "wrappedServices");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			_wrappedServices = wrappedServices;
			_reporter = reporter;
			_supportsCommandTimeout = supportsCommandTimeout;
		}


		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represent the current wrapper object.</returns>
		public override string ToString()
		{
			return _wrappedServices.ToString();
		}


		/// <summary>
		/// Creates the command definition for the specified command prototype.
		/// </summary>
		/// <param name="prototype">Prototype to take as an example to create the command</param>
		/// <returns>
		/// A definition for commands that can be executed against the data source.
		/// </returns>
		public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype)
		{
			var toReturn = _wrappedServices.CreateCommandDefinition(prototype);
			return new ProfilerDbCommandDefinition(toReturn, _reporter, _supportsCommandTimeout);
		}


		/// <summary>
		/// Creates the command definition for the specified command tree.
		/// </summary>
		/// <param name="providerManifest">The provider manifest</param>
		/// <param name="commandTree">Tree to create the command with</param>
		/// <returns>
		/// A definition for commands that can be executed against the data source.
		/// </returns>
		protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
		{
			// The base class passes a manifest here, but the wrapped services derive their own
			// from the command tree, so the manifest argument is not forwarded.
			var toReturn = _wrappedServices.CreateCommandDefinition(commandTree);
			return new ProfilerDbCommandDefinition(toReturn, _reporter, _supportsCommandTimeout);
		}


		/// <summary>
		/// The method that must be overridden to provide an implementation of GetDbProviderManifest.
		/// </summary>
		/// <param name="manifestToken">The provider manifest token</param>
		/// <returns>
		/// The provider manifest.
		/// </returns>
		protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
		{
			return _wrappedServices.GetProviderManifest(manifestToken);
		}


		/// <summary>
		/// The method that must be overridden to provide an implementation of GetDbProviderManifestToken.
		/// </summary>
		/// <param name="connection">The connection to use</param>
		/// <returns>
		/// The provider manifest token.
		/// </returns>
		protected override string GetDbProviderManifestToken(DbConnection connection)
		{
			// The real connection is passed, so both wrapped and plain connections are accepted.
			return _wrappedServices.GetProviderManifestToken(GetRealConnection(connection));
		}


		/// <summary>
		/// Creates the database specified by the given connection and command timeout using the given database model.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="commandTimeout">The command timeout.</param>
		/// <param name="storeItemCollection">The model.</param>
		protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
		{
			// Database create, exists and delete calls get the real connection, because the
			// providers handle these themselves and may reject a wrapper.
			_wrappedServices.CreateDatabase(GetRealConnection(connection), commandTimeout, storeItemCollection);
		}


		/// <summary>
		/// Generates a script that creates the database schema for the specified provider manifest token using the given database model.
		/// </summary>
		/// <param name="providerManifestToken">The provider manifest token.</param>
		/// <param name="storeItemCollection">The model to use to create the database schema</param>
		/// <returns>
		/// A SQL script which can be executed to create
		///             the database schema.
		/// </returns>
		protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
		{
			return _wrappedServices.CreateDatabaseScript(providerManifestToken, storeItemCollection);
		}


		/// <summary>
		/// Determines whether the specified connection database exists.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="commandTimeout">The command timeout.</param>
		/// <param name="storeItemCollection">The model.</param>
		/// <returns>
		/// true if the database specified by the given connection
		///             exists; otherwise false.
		/// </returns>
		protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
		{
			return _wrappedServices.DatabaseExists(GetRealConnection(connection), commandTimeout, storeItemCollection);
		}


		/// <summary>
		/// Deletes the database specified by the given connection and command timeout using the given database model.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="commandTimeout">The command timeout.</param>
		/// <param name="storeItemCollection">The model.</param>
		protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
		{
			_wrappedServices.DeleteDatabase(GetRealConnection(connection), commandTimeout, storeItemCollection);
		}


		/// <summary>
		/// This method returns an unwrapped connection, as some providers don't want to receive a wrapped instance.
		/// </summary>
		/// <param name="connection">Wrapped connection</param>
		/// <returns>unwrapped connection object</returns>
		private DbConnection GetRealConnection(DbConnection connection)
		{
			var wrappedConnection = connection as ProfilerDbConnection;
			if(wrappedConnection != null)
			{
				return wrappedConnection.WrappedConnection;
			}
			return connection;
		}


		/// <summary>
		/// Returns services of the specified type using the provided key.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="key">The key.</param>
		/// <returns>A sequence of services</returns>
		public override IEnumerable<object> GetServices(Type type, object key)
		{
			return _wrappedServices.GetServices(type, key);
		}


		/// <summary>
		/// Returns a service object of the specified type that supports the given service key. This method is designed to be used by both the Entity 
		/// Framework and external providers.
		/// </summary>
		/// <param name="type">Type of service to return.</param>
		/// <param name="key">Key identifying the service.</param>
		/// <returns>
		/// A service object of the specified type or null if such a service is not available.
		/// </returns>
		public override object GetService(Type type, object key)
		{
			return _wrappedServices.GetService(type, key);
		}

		#region Private class members
		private DbProviderServices _wrappedServices;
		private ProfilerReporter _reporter;
		private bool _supportsCommandTimeout;
		#endregion
	}
}
