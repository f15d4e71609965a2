using System;
using System.Data.Common;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Profiling wrapper for database command definition which wraps another command definition and contains the profiling logic.
	/// </summary>
	public class ProfilerDbCommandDefinition : DbCommandDefinition
	{
		#region Class Member Declarations
		/// <summary>
		/// Wrapped command definition
		/// </summary>
		private DbCommandDefinition _wrappedDefinition;
		/// <summary>
		/// Reporter class to use to report to the profiler application.
		/// </summary>
		private ProfilerReporter _reporter;
		/// <summary>
		/// Flag which is used to supply the new command to the profilercommand's supportsCommandTimeout flag.
		/// </summary>
		bool _supportsCommandTimeout;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="wrappedDefinition">Original definition object.</param>
		/// <param name="reporter">the reporter to use when an action triggers a message</param>
		/// <param name="supportsCommandTimeout">Flag which is true if the original provider supports the command.Timeout property, false otherwise</param>
        public ProfilerDbCommandDefinition(DbCommandDefinition wrappedDefinition, ProfilerReporter reporter, bool supportsCommandTimeout)
        {
            ArgumentVerifier.CantBeNull(wrappedDefinition, "wrappedDefinition");
            _wrappedDefinition = wrappedDefinition;
			// Unlike the other wrappers, this constructor doesn't check the reporter for null.
			// ProfilerDbCommand's constructor throws on a null reporter when CreateCommand is
			// called.
			_reporter = reporter;
			_supportsCommandTimeout = supportsCommandTimeout;
        }

		
		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents this instance.
		/// </returns>
        public override string ToString()
        {
            return _wrappedDefinition.ToString();
        }


		/// <summary>
		/// When overridden in a derived class, creates a new instance of a <see cref="T:System.Data.Common.DbCommand"/> object, which is a profiling wrapper class.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Data.Common.DbCommand"/> object.
		/// </returns>
		public override System.Data.Common.DbCommand CreateCommand()
        {
            // The reporter and the timeout flag carry over from the definition to every command it
            // creates.
            return new ProfilerDbCommand(_wrappedDefinition.CreateCommand(), _reporter, _supportsCommandTimeout);
        }
    }
}
