using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The tests which use the profiler's pipe and its listener, the interceptor or the real-time viewer's windows run one at a time, after the
	/// others: what another test sends through the pipe reaches every listener of the process, and Mono's windows want one thread at a time.
	/// </summary>
	[CollectionDefinition("Interceptor", DisableParallelization = true)]
	public class InterceptorCollection
	{
	}
}
