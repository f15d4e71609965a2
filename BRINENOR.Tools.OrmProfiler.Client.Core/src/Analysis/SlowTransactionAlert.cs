using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an slow connection issue (slow transaction).
	/// </summary>
	[Serializable]
	public class SlowTransactionAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public SlowTransactionAlert(double threshold, double actualvalue) : base(AlertType.SlowTransaction)
		{
			// ActualValue is the time to complete the transaction in milliseconds, compared
			// against SlowTransactionTimeThreshold.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// N4 formatting shows four decimals, e.g. 2000 is shown as "2,000.0000" under an
			// English culture.
			return string.Format("Completing the transaction took {0} milliseconds, exceeding the threshold set of {1} milliseconds.", this.ActualValue.ToString("N4"), this.Threshold.ToString("N4"));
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
