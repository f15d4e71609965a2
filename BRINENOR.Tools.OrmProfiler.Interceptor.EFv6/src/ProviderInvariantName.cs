using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Linq;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Small class to return from the invariant name resolver in place. Needed to wrap the correct invariant name into it
	/// </summary>
	public class ProviderInvariantName : IProviderInvariantName
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProviderInvariantName"/> class.
		/// </summary>
		/// <param name="name">Name of the invariantname.</param>
		public ProviderInvariantName(string name)
		{
			// The invariant name EF uses to pick the provider; stored as given, null included.
			this.Name = name;
		}
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name { get; private set; }
	}
}
