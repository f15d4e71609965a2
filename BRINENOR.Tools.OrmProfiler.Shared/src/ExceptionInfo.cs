using System;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Simple class which holds exception information. Used by framework components like the InterceptorCallback class and the
	/// CommandExecutionEndedMessage
	/// </summary>
	[Serializable]
	public class ExceptionInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExceptionInfo"/> class.
		/// </summary>
		/// <param name="ex">The Exception instance to copy the info from</param>
		public ExceptionInfo(Exception ex)
		{
			// Only text is copied from the exception, so this instance can be serialized whatever
			// the exception type is. Inner exceptions are not kept.
			ArgumentVerifier.CantBeNull(ex, "ex");
			this.ExceptionType = ex.GetType().FullName;
			this.Message = ex.Message;
			// This is null for an exception that was never thrown.
			this.StackTrace = ex.StackTrace;
		}

		/// <summary>
		/// Gets or sets the type of the exception.
		/// </summary>
		/// <value>The type of the exception.</value>
		public string ExceptionType { get; set; }
		
		/// <summary>
		/// Gets or sets the message of the exception.
		/// </summary>
		/// <value>The message.</value>
		public string Message { get; set; }
		
		/// <summary>
		/// Gets or sets the stack trace of the exception.
		/// </summary>
		/// <value>The stack trace.</value>
		public string StackTrace { get; set; }
	}
}
