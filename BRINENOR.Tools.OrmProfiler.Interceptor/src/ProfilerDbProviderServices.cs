using System.Data.Common;
using System.Data.Common.CommandTrees;
using BRINENOR.Tools.OrmProfiler.Shared;


namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Wrapping Entity Framework provider services object. Wraps the provider services object wrapped by the profiler connection
	/// </summary>
	public class ProfilerDbProviderServices : DbProviderServices
	{
		#region Class Member Declarations
		/// <summary>
		/// Each EF command definition built here is wrapped in ProfilerDbCommandDefinition, so
		/// commands EF executes are reported too.
		/// </summary>
		private DbProviderServices _wrappedServices;
		private ProfilerReporter _reporter;
		private bool _supportsCommandTimeout;
		#endregion

		/// <summary>
		/// Initializes a new instance of the ProfilerDbProviderServices class.
		/// </summary>
		/// <param name="wrappedServices">Concrete factory services instance to wrap.</param>
		/// <param name="reporter">Reporter instance to use for reporting activity to the profiler app.</param>
		/// <param name="supportsCommandTimeout">Flag indicating if the concrete factory services object supports CommandTimeout</param>
		public ProfilerDbProviderServices(DbProviderServices wrappedServices, ProfilerReporter reporter, bool supportsCommandTimeout)
		{
			// add checks for null
			ArgumentVerifier.CantBeNull(wrappedServices, "wrappedServices");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			this._wrappedServices = wrappedServices;
			this._reporter = reporter;
			this._supportsCommandTimeout = supportsCommandTimeout;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _wrappedServices.ToString();
		}


		#region DbProviderServices methods
		/// <summary>
		/// Creates a command definition
		/// </summary>
		/// <param name="prototype">The prototype command on which to base the command definition</param>
		/// <returns>A <see cref="DbCommandDefinition"/> based on the specified prototype command</returns>
		/// <remarks>Wraps the original created command definition to return a ProfilerDbCommandDefinition</remarks>
		public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype)
		{
			// The prototype is passed to the wrapped services unchanged; only the resulting
			// definition is wrapped.
			return new ProfilerDbCommandDefinition(this._wrappedServices.CreateCommandDefinition(prototype), this._reporter, this._supportsCommandTimeout);
		}


		/// <summary>
		/// Creates a DbCommandDefinition object using the provided connection and command-tree.
		/// </summary>
		/// <param name="providerManifest">The provider manifest.</param>
		/// <param name="commandTree">The command tree for the command.</param>
		/// <returns>
		/// A DbCommandDefinition object.
		/// </returns>
		/// <remarks>Wraps the original created command definition to return a ProfilerDbCommandDefinition</remarks>
		protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, System.Data.Common.CommandTrees.DbCommandTree commandTree)
		{
			// The public CreateCommandDefinition overload is called on the wrapped services, so
			// the providerManifest argument received here is not passed on.
			return new ProfilerDbCommandDefinition(_wrappedServices.CreateCommandDefinition(commandTree), _reporter, this._supportsCommandTimeout);
		}

		/// <summary>
		/// Returns the provider manifest that can be used to interpret the capabilities of the specified provider manifest token.
		/// </summary>
		/// <param name="manifestToken">A provider manifest token that returns information about the provider's capabilities by using the <see cref="M:System.Data.Common.DbProviderServices.GetProviderManifestToken(System.Data.Common.DbConnection)"/> method.</param>
		/// <returns>
		/// The manifest that can be used to interpret the capabilities of the provider based on the <paramref name="manifestToken"/> supplied.
		/// </returns>
		protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
		{
			// The manifest passes through as-is, so EF sees the real provider's capabilities.
			return _wrappedServices.GetProviderManifest(manifestToken);
		}

		/// <summary>
		/// Gets a token identifying the version of the provider manifest that describes the capabilities of a specific data source.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns>
		/// The provider manifest token.
		/// </returns>
		protected override string GetDbProviderManifestToken(DbConnection connection)
		{
			// The inner provider is given the real connection and not the wrapper. Passing any
			// connection that is not a ProfilerDbConnection throws InvalidCastException.
			return _wrappedServices.GetProviderManifestToken(((ProfilerDbConnection)connection).WrappedConnection);
		}
		#endregion
	}
}
