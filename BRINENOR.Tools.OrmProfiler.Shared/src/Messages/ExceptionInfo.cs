using System;
using System.Diagnostics;
using System.Reflection;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Class containing information about an exception.
	/// </summary>
	[Serializable]
	public class ExceptionInfo
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="ex">The ex.</param>
		public ExceptionInfo(Exception ex)
		{
			ArgumentVerifier.CantBeNull(ex, "ex");
			this.ExceptionType = ex.GetType().FullName;
			this.Message = ex.Message;
			// library exceptions might have their message as null, handle it by sending string.Empty instead.
			if(this.Message == null)
			{
				this.Message = string.Empty;
			}
			// An exception that was never thrown has no stack trace, so it gets an empty call
			// stack instead of one built from an unthrown exception.
			this.StackTrace = (ex.StackTrace == null ? new CallStack() : new CallStack(new StackTrace(ex, true)));
			// TargetSite is null for never-thrown exceptions; ExceptionLocation receives it as is.
			this.LocationOfThrow = new ExceptionLocation(ex.TargetSite);
			// Records the full name of the assembly defining the exception type, not the one that
			// threw it.
			this.PackageVersion = Assembly.GetAssembly(ex.GetType()).FullName;
			if(ex.InnerException != null)
			{
				// Recurses down the inner exception chain; each level gets its own stack and
				// location.
				this.InnerException = new ExceptionInfo(ex.InnerException);
			}
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the type of the exception.
		/// </summary>
		public string ExceptionType { get; set; }

		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Gets or sets the stack trace.
		/// </summary>
		public CallStack StackTrace { get; set; }

		/// <summary>
		/// Gets or sets the location of throw.
		/// </summary>
		public ExceptionLocation LocationOfThrow { get; set; }

		/// <summary>
		/// Gets or sets the package version of the component throwing the exception
		/// </summary>
		public string PackageVersion { get; set; }

		/// <summary>
		/// Gets or sets the inner exception, if present.
		/// </summary>
		public ExceptionInfo InnerException { get; set; }
		#endregion
	}
}
