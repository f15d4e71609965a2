using System.Runtime.CompilerServices;

// The client and the tests call internal members of the core.
[assembly: InternalsVisibleTo("OrmProfiler")]
[assembly: InternalsVisibleTo("BRINENOR.Tools.OrmProfiler.Tests")]
