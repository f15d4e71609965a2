using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Interceptor.Channels
{
	/// <summary>
	/// A way out of the profiled application for the profiler messages. The dispatcher hands every message to every
	/// registered channel.
	/// </summary>
	public interface IChannel
	{
		/// <summary>
		/// Sends the message. Runs on the application's own threads, inside their ADO.NET calls, several at once:
		/// it must neither throw nor block, also when nobody listens.
		/// </summary>
		/// <param name="message">The message to send.</param>
		void Send(ProfilerMessage message);

		/// <summary>
		/// Returns once the messages sent so far are written. Runs on domain unload and again on process exit.
		/// </summary>
		void Flush();

		/// <summary>
		/// Finishes the messages being sent, then ends the channel: later messages are dropped.
		/// </summary>
		void DisableMessageSending();

		/// <summary>
		/// Sends messages again after DisableMessageSending.
		/// </summary>
		void EnableMessageSending();
	}
}
