using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Interface only containing some properties which all profiler messages need to have.
	/// </summary>
	public interface IProfilerMessage : IMessage
	{
		/// <summary>
		/// Gets the name of the application.
		/// </summary>
		string ApplicationName { get; }


		/// <summary>
		/// Gets the application instance id.
		/// </summary>
		Guid ApplicationInstanceId { get; }


		/// <summary>
		/// Gets the connection id
		/// </summary>
		Guid ConnectionId { get; }


		/// <summary>
		/// Gets the connection usage period id
		/// </summary>
		Guid ConnectionUsagePeriodId { get; }


		/// <summary>
		/// Gets the thread id of the thread this message originated from.
		/// </summary>
		int ThreadId { get; }


		/// <summary>
		/// Gets the call trace.
		/// </summary>
		CallStack CallTrace { get; }


		/// <summary>
		/// Gets the type of the database.
		/// </summary>
		DatabaseType TypeOfDatabase { get; }


		/// <summary>
		/// Gets the sequence id.
		/// </summary>
		long SequenceId { get; }
	}
}
