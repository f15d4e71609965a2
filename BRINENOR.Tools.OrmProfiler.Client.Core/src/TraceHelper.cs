using System.Diagnostics;

namespace BRINENOR.Tools.OrmProfiler.Client.Core {
	/// <summary>
	/// Class which contains some static methods and members
	/// </summary>
	class TraceHelper {
		#region Class Member Declarations
		/// <summary>
		/// Volatile, so a change made on any thread is seen by the next TraceLine call without
		/// locking.
		/// </summary>
		internal static volatile bool TracingEnabled;
		#endregion
		#region Class Methods
		/// <summary>
		/// Traces a line on the application trace and the adapter's trace switch, if the adapter is built with trace information.
		/// </summary>
		/// <param name="category">Category to use for the tracing line.</param>
		/// <param name="message">Message.</param>
		/// <param name="messageParameters">Message parameters.</param>
		[Conditional("TRACE")]
		internal static void TraceLine(string category, string message, params object[] messageParameters) {
			// With [Conditional("TRACE")], calls are removed from builds without TRACE, and their
			// arguments are not evaluated there.
			if(!TracingEnabled) {
				return;
			}
			System.Diagnostics.Trace.WriteLine(string.Format(message, messageParameters), category);
		}
		#endregion
	}
}
