using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Linq;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// DependencyResolver implementation to return a valid IProviderInvariantName instance, as it isn't added to a DBConfiguration instance in the DbConfigurationLoadedEventArgs
	/// .
	/// </summary>
	public class InvariantNameResolver : IDbDependencyResolver
	{
		#region Methods
		/// <summary>
		/// Gets the service.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public virtual object GetService(Type type, object key)
		{
			// Answers only IProviderInvariantName requests keyed by a factory; everything else
			// returns null so other resolvers are asked.
			if(type == typeof(IProviderInvariantName))
			{
				DbProviderFactory factory = key as DbProviderFactory;
				if(factory != null)
				{
					// The table is already rewritten, so wrapped factories are found directly by
					// their profiling type name.
					DataTable factoryTable = DbProviderFactories.GetFactoryClasses();
					ProviderInvariantName toReturn = FindInvariantName(factoryTable, factory.GetType());
					if(toReturn != null)
					{
						return toReturn;
					}
					// For a real, unwrapped factory the name is found through its connection type
					// and the profiling factory mapped to it.
					DbConnection connection = factory.CreateConnection();
					if(connection == null)
					{
						// no valid connection was returned, which is most probably not supported by the given instance. return null
						return null;
					}

					var profileFactoryType = InterceptorCore.FindProfilerFactoryTypeBasedOnConnectionType(connection.GetType());
					// Returns null when the connection type was never mapped.
					return FindInvariantName(factoryTable, profileFactoryType);
				}
			}
			return null;
		}


		/// <summary>
		/// Gets the services.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public IEnumerable<object> GetServices(Type type, object key)
		{
			// Yields one item or none, never a null entry.
			object toReturn = this.GetService(type, key);
			if(toReturn != null)
			{
				return new object[] { toReturn };
			}
			return Enumerable.Empty<object>();
		}


		/// <summary>
		/// Finds the invariant name, based on the invariant name stored in factories for the given factory type. Returns null
		/// if the indicated type isn't found.
		/// </summary>
		/// <param name="factories">The factories set to traverse.</param>
		/// <param name="factoryType">Type of the factory.</param>
		/// <returns>The invariantname for the invariant name, or null if not found</returns>
		private ProviderInvariantName FindInvariantName(DataTable factories, Type factoryType)
		{
			if(factoryType == null)
			{
				return null;
			}
			string factoryName = factoryType.AssemblyQualifiedName;
			foreach(var row in factories.AsEnumerable())
			{
				// Exact ordinal match on the assembly qualified name, so differing versions or
				// public key tokens do not match.
				if(((string)row["AssemblyQualifiedName"]).Equals(factoryName))
				{
					return new ProviderInvariantName((string)row["InvariantName"]);
				}
			}

			return null;
		}
		#endregion
	}
}
