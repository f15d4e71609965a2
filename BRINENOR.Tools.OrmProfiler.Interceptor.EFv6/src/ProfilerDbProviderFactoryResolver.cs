using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Resolver class which resolves a profiling provider factory for a certain instance of a connection, which is potentially
	/// a profiling connection instance.
	/// </summary>
	public class ProfilerDbProviderFactoryResolver : IDbProviderFactoryResolver
	{
		#region Class Member Declarations
		private IDbProviderFactoryResolver _wrappedResolver;
		#endregion

		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbProviderFactoryResolver"/> class.
		/// </summary>
		/// <param name="toWrap">The resolver to wrap.</param>
		public ProfilerDbProviderFactoryResolver(IDbProviderFactoryResolver toWrap)
		{
			_wrappedResolver = toWrap;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Resolves the provider factory for the given connection
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public DbProviderFactory ResolveProviderFactory(DbConnection connection)
		{
			// A null connection yields null without asking the wrapped resolver.
			if(connection == null)
			{
				return null;
			}
			Type connectionType = connection.GetType();
			var profilerConnection = connection as ProfilerDbConnection;
			// Profiling connections are resolved by the type they wrap, because only real
			// connection types are keys in the map.
			if(profilerConnection != null)
			{
				connectionType = profilerConnection.WrappedConnection.GetType();
			}
			Type dbProviderFactoryType;
			var toReturn = InterceptorCore.GetDbProviderFactoryForConnectionType(connectionType, out dbProviderFactoryType);
			if(toReturn == null)
			{
				// no profiler type was registered for this connection type, so we can't profile this, forward the call to the wrapped resolver
				toReturn = _wrappedResolver.ResolveProviderFactory(connection);
			}
			return toReturn;
		}
		#endregion
	}
}
