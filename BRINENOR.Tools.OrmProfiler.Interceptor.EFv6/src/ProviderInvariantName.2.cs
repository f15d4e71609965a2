/*
 * Holds a provider invariant name string, set once at construction, as Entity Framework's
 * IProviderInvariantName.
 */
using System.Data.Entity.Infrastructure;
namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	public class ProviderInvariantName : IProviderInvariantName
	{
		public ProviderInvariantName(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
