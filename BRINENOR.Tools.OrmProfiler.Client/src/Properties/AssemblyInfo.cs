using System.Runtime.CompilerServices;

// The tests call internal members of the client.
[assembly: InternalsVisibleTo("BRINENOR.Tools.OrmProfiler.Tests")]
