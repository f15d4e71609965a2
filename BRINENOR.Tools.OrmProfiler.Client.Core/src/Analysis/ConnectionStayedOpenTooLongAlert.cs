using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an slow connection issue, because the connection stayed open too long. 
	/// </summary>
	[Serializable]
	public class ConnectionStayedOpenTooLongAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public ConnectionStayedOpenTooLongAlert(double threshold, double actualvalue) : base(AlertType.ConnectionStayedOpenTooLong)
		{
			// The threshold and the measured open time are both milliseconds and are fixed after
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
			// Formatted with N4 using the current culture, e.g. 1500 is shown as "1,500.0000"
			// under an English culture.
			return string.Format("The connection stayed open for {0} milliseconds, exceeding the threshold set of {1} milliseconds.", this.ActualValue.ToString("N4"), this.Threshold.ToString("N4"));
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
