using System;
using System.Diagnostics;
using System.Threading;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Base class for all profiler messages.
	/// </summary>
	[Serializable]
	public abstract class ProfilerMessage : GenericMessage, IProfilerMessage
	{
		/// <summary>
		/// CTor which works with default values.
		/// </summary>
		/// <param name="typeOfMessage">The type of message.</param>
		protected ProfilerMessage(MessageType typeOfMessage)
			: this(ApplicationConstants.DefaultOriginatorName, ApplicationConstants.DefaultRecipientName, typeOfMessage)
		{
		}


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="originatorName">Name of the originator.</param>
		/// <param name="recipientName">Name of the recipient.</param>
		/// <param name="typeOfMessage">The type of message.</param>
		protected ProfilerMessage(string originatorName, string recipientName, MessageType typeOfMessage)
			: base(originatorName, recipientName, typeOfMessage)
		{
			// Identity fields start empty and are filled in later by the sender; only ThreadId and
			// CallTrace are captured here.
			this.ApplicationName = string.Empty;
			this.ApplicationInstanceId = Guid.Empty;
			this.ConnectionId = Guid.Empty;
			this.ThreadId = Thread.CurrentThread.ManagedThreadId;
			// The stack is captured with file info on the creating thread, so messages must be
			// built where the profiled call happens; it includes the message constructors' own
			// frames.
			this.CallTrace = new CallStack(new StackTrace(true));
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the name of the application.
		/// </summary>
		public string ApplicationName { get; set; }

		/// <summary>
		/// Gets or sets the application instance id.
		/// </summary>
		public Guid ApplicationInstanceId { get; set; }

		/// <summary>
		/// Gets or sets the connection id used for this call. This number is provided by the driver.
		/// </summary>
		public Guid ConnectionId { get; set; }

		/// <summary>
		/// Gets or sets the connection usage period id, to track a connection instance it was opened and used by different threads. 
		/// </summary>
		public Guid ConnectionUsagePeriodId { get; set; }

		/// <summary>
		/// Gets or sets the thread id of the thread the call originated from
		/// </summary>
		public int ThreadId { get; set; }

		/// <summary>
		/// Gets or sets the call trace.
		/// </summary>
		public CallStack CallTrace { get; private set; }

		/// <summary>
		/// Gets or sets the type of the database.
		/// </summary>
		public DatabaseType TypeOfDatabase { get; set; }

		/// <summary>
		/// Gets or sets the sequence id.
		/// </summary>
		public long SequenceId { get; set; }
		#endregion
		#region Class Member Declarations
		/// <summary>
		/// Clones this instance. This is a shallow copy. 
		/// </summary>
		public ProfilerMessage Clone()
		{
			// Shallow copy: CallTrace and other references are shared between original and clone,
			// so changing one's call stack changes both.
			return this.MemberwiseClone() as ProfilerMessage;
		}
		#endregion
	}
}
