using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core {
	/// <summary>
	/// Static class which holds a singleton instance of a <see cref="ListenerBody"/> instance.
	/// </summary>
	public static class Listener {
		#region Class Member Declarations
		/// <summary>
		/// Initialized when this class is first used, so the listener captures the
		/// SynchronizationContext of the thread that first touches it.
		/// </summary>
		private static readonly ListenerBody _instance = new ListenerBody();
		#endregion

		#region Public Static methods
		/// <summary>
		/// The singleton instance
		/// </summary>
		/// <returns>the static listener instance</returns>
		public static ListenerBody GetInstance() {
			return _instance;
		}
		#endregion
	}
}
