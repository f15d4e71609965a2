using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// UserControl for viewing exception data: a TextBox wrapper around all elements: stack-trace (standard .net stack-trace plus Call/Processor stack) et al.
	/// </summary>
	public partial class ExceptionInfoViewer : UserControl
	{
		#region Ctor
		/// <summary>
		/// CTor
		/// </summary>
		public ExceptionInfoViewer()
		{
			InitializeComponent();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Binds the specified exception messages to this control.
		/// </summary>
		/// <param name="exceptionMessages">The exception messages.</param>
		public void BindData(List<ExceptionCaughtMessage> exceptionMessages)
		{
			// The text is cleared first, so a null or empty list leaves the control empty.
			_textArea.Text = string.Empty;
			if((exceptionMessages == null) || !exceptionMessages.Any())
			{
				return;
			}

			// The flag is true only before the first entry, so the separator line goes between
			// entries and never before the first or after the last.
			bool addSeparator = true;
			foreach(var exceptionMessage in exceptionMessages)
			{
				if(!addSeparator)
				{
					_textArea.Text += string.Format("---------------------------------------------------------------------------{0}", System.Environment.NewLine);
				}

				DisplayExceptionDetails(exceptionMessage.ExceptionDetails, exceptionMessage.CallTrace);
				addSeparator = false;
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Displays the exception details of the passed in <paramref name="exception"/> instance, with the call-trace of the message.
		/// </summary>
		/// <param name="exception">The exception.</param>
		/// <param name="callTrace">The call trace.</param>
		private void DisplayExceptionDetails(ExceptionInfo exception, CallStack callTrace)
		{
			_textArea.Text += string.Format("Exception type: {0}{1}", exception.ExceptionType, System.Environment.NewLine);
			_textArea.Text += string.Format("Message: {0}{1}", exception.Message, System.Environment.NewLine);
			// The leading newline puts a blank line between the message and the "Stack-trace:"
			// label.
			_textArea.Text += string.Format("{1}Stack-trace:{1}{0}{1}", ProduceFullStackTrace(callTrace, exception.StackTrace), System.Environment.NewLine);
		}


		/// <summary>
		/// Produces the full stack trace based on the message callStack and exception callstack. 
		/// </summary>
		/// <param name="messageCallStack">The message call stack.</param>
		/// <param name="exceptionCallStack">The exception call stack.</param>
		private string ProduceFullStackTrace(CallStack messageCallStack, string exceptionCallStack)
		{
			var returnValue = new StringBuilder();
			// The exception's own stack trace comes first, and the recorded call stack starts on
			// the next line.
			returnValue.AppendFormat("{0}{1}", exceptionCallStack, System.Environment.NewLine);
			returnValue.Append(messageCallStack.GetAsText());
			return returnValue.ToString();
		}
		#endregion
	}
}
