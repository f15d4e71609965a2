using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents a multi-threaded connection usage issue.
	/// </summary>
	[Serializable]
	internal class MultiThreadedConnectionAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		public MultiThreadedConnectionAlert() : base(AlertType.MultiThreadedConnectionUsage)
		{
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// Fixed text with no placeholders; the alert records neither the threads nor the
			// connection calls involved.
			return string.Format("The connection was used by different threads, which could lead to unexpected results.");
		}
	}
}
