namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System;
	using System.Data.Common;
	using System.Data.Entity.Core.EntityClient;
	using System.Data.Entity.Infrastructure;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// Wrapping db connection factory. Wraps the IDbConnectionFactory object. Which disables this factory to be used for entity framework 6.
	/// </summary>
	/// <seealso cref="System.Data.Entity.Infrastructure.IDbConnectionFactory" />
	public class ProfilerDbConnectionFactory : IDbConnectionFactory
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbConnectionFactory" /> class.
		/// </summary>
		/// <param name="toWrap">The connection factory to wrap</param>
		/// <param name="factory">The factory to wrap.</param>
		/// <param name="reporter">The reporter to use to report statistics to.</param>
		/// <param name="alreadyWrapped">if set to <c>true</c> [factory already wraps].</param>
		public ProfilerDbConnectionFactory(IDbConnectionFactory toWrap, DbProviderFactory factory, ProfilerReporter reporter, bool alreadyWrapped)
		{
			// All three arguments must be non-null; CreateConnection uses them without further
			// checks.
			ArgumentVerifier.CantBeNull(toWrap, "toWrap");
			ArgumentVerifier.CantBeNull(factory, "factory");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			_wrappedFactory = toWrap;
			_reporter = reporter;
			_factory = factory;
			_factoryAlreadyWraps = alreadyWrapped;
		}


		#region IDbConnectionFactory Members
		/// <summary>
		/// Creates a new connection with the specified connection string.
		/// </summary>
		/// <param name="nameOrConnectionString">Either the database name or a connection string.</param>
		/// <returns> An initialized connection. </returns>
		/// <exception cref="T:System.Data.Entity.Infrastructure.UnintentionalCodeFirstException"> Thrown if model compatibility cannot be checked because the database does not contain model information and is not compatible with the Code First model. </exception>
		/// <exception cref="T:System.Data.Entity.Core.EntityException"> Thrown if the database cannot used because it is a compact database file, but is for an older unsupported version of SQL Server Compact. </exception>
		/// <exception cref="T:System.NotSupportedException"> Thrown if the database cannot be used because it is a compact database file and the SQL Server Compact provider is not installed. </exception>
		/// <exception cref="T:System.InvalidOperationException"> Thrown if a connection string with a different provider name was used for an existing connection. </exception>
		/// <exception cref="T:System.ArgumentException"> Thrown if the database name given is the name of a SQL Server Express attached database file, but a connection string different from the original connection string used for the context has already been created. </exception>
		/// <exception cref="T:System.ArgumentException"> Thrown if the given connection string has an invalid format. </exception>
		/// <exception cref="T:System.Data.Entity.Core.ProviderIncompatibleException"> Thrown if there is a problem detected with being able to connect to the database server. This may mean that the database is not available, or may mean that the model was built with a different database version. </exception>
		public DbConnection CreateConnection(string nameOrConnectionString)
		{
			// When the wrapped factory already yields profiling connections, wrapping again would
			// give nested wrappers and double reports. In that case the connection is returned as
			// is.
			if(!_factoryAlreadyWraps)
			{
				// A connection string with an unknown format or an unavailable server throws from
				// the wrapped factory before any wrapper exists, so nothing is reported for it.
				return new ProfilerDbConnection(_wrappedFactory.CreateConnection(nameOrConnectionString), _factory, _reporter);
			}
			else
			{
				return _wrappedFactory.CreateConnection(nameOrConnectionString);
			}
		}
		#endregion


		#region Class Member Declarations
		private IDbConnectionFactory _wrappedFactory;
		private DbProviderFactory _factory;
		private ProfilerReporter _reporter;
		private bool _factoryAlreadyWraps;
		#endregion
	}
}
