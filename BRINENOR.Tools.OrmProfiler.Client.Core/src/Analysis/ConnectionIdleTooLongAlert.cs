using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents a "connection idle too long" issue.
	/// </summary>
	[Serializable]
	public class ConnectionIdleTooLongAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public ConnectionIdleTooLongAlert(double threshold, double actualvalue) : base(AlertType.ConnectionIdleTooLong)
		{
			// Both values are kept only to build the alert text and cannot be changed after
			// construction.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// N4 formats with four decimals and group separators using the current culture, e.g.
			// 1234.5 is shown as "1,234.5000" under an English culture.
			return string.Format("The connection was idle for {0} milliseconds, exceeding the threshold set of {1} milliseconds.", this.ActualValue.ToString("N4"), this.Threshold.ToString("N4"));
		}

		/// <summary>
		/// Gets the threshold
		/// </summary>
		public double Threshold
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the actual value of the analysis issue.
		/// </summary>
		public double ActualValue
		{
			get;
			private set;
		}
	}
}
