using System;
using System.Text;
using System.Windows.Forms;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Simple dialog which shows an exception: its type, message and stack trace, followed by the same for each inner exception.
	/// </summary>
	public partial class SimpleExceptionViewer : Form
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="toView">The exception to view.</param>
		/// <param name="title">The title of the dialog.</param>
		public SimpleExceptionViewer(Exception toView, string title)
		{
			InitializeComponent();
			this.Text = title;
			if(toView != null)
			{
				_messageTextBox.Text = toView.Message;
				_detailsTextBox.Text = CreateExceptionText(toView);
			}
			_copyToClipboardButton.Enabled = toView != null;
		}


		/// <summary>
		/// Creates the text for the exception and all its inner exceptions.
		/// </summary>
		/// <param name="toDescribe">The outer exception.</param>
		/// <returns>the full text</returns>
		private static string CreateExceptionText(Exception toDescribe)
		{
			var builder = new StringBuilder();
			int level = 0;
			for(Exception current = toDescribe; current != null; current = current.InnerException)
			{
				if(level > 0)
				{
					builder.AppendLine();
					builder.AppendFormat("---- Inner exception (level {0}) ----", level);
					builder.AppendLine();
				}
				builder.AppendFormat("Type: {0}", current.GetType().FullName);
				builder.AppendLine();
				builder.AppendFormat("Message: {0}", current.Message);
				builder.AppendLine();
				builder.AppendLine("Stack trace:");
				builder.AppendLine(current.StackTrace ?? "(none)");
				level++;
			}
			return builder.ToString();
		}


		#region Event handlers
		private void _copyToClipboardButton_Click(object sender, EventArgs e)
		{
			Clipboard.SetText(this.Text + Environment.NewLine + _detailsTextBox.Text);
		}

		private void _closeButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
