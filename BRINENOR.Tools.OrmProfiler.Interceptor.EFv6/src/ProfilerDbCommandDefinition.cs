using System.Data.Common;
using System.Data.Entity.Core.Common;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Wrapping DbCommandDefinition, which wraps an existing DbCommandDefinition, so this wrapping definition can return 
	/// profiling commands instead of actual commands 
	/// </summary>
	public class ProfilerDbCommandDefinition : DbCommandDefinition
	{
		#region Class Member Declarations
		private DbCommandDefinition _wrappedDefinition;
		private ProfilerReporter _reporter;
		private bool _supportsCommandTimeout;
		#endregion


		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbCommandDefinition"/> class.
		/// </summary>
		/// <param name="wrappedDefinition">The wrapped definition.</param>
		/// <param name="reporter">The reporter.</param>
		/// <param name="supportsCommandTimeout">If true, allows to overwrite the command timeout property if needed, false if the command or its assembly
		/// doesn't support the command timeout feature.</param>
		public ProfilerDbCommandDefinition(DbCommandDefinition wrappedDefinition, ProfilerReporter reporter, bool supportsCommandTimeout)
		{
			ArgumentVerifier.CantBeNull(wrappedDefinition, "wrappedDefinition");
			_wrappedDefinition = wrappedDefinition;
			// The reporter is not checked for null here, but ProfilerDbCommand rejects null, so
			// CreateCommand would throw.
			_reporter = reporter;
			_supportsCommandTimeout = supportsCommandTimeout;
		}


		public override string ToString()
		{
			return _wrappedDefinition.ToString();
		}


		/// <summary>
		/// Creates the command.
		/// </summary>
		/// <returns></returns>
		public override DbCommand CreateCommand()
		{
			// Every command EF builds from this definition is wrapped, so all EF executions are
			// timed and reported.
			return new ProfilerDbCommand(_wrappedDefinition.CreateCommand(), _reporter, _supportsCommandTimeout);
		}
	}
}
