using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an large resultset issue.
	/// </summary>
	[Serializable]
	public class LargeResultSetAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public LargeResultSetAlert(int threshold, int actualvalue) : base(AlertType.LargeResultset)
		{
			// Both values are row counts; the default threshold in AnalysisSettings is 1000 rows.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// Row counts are printed with plain ToString, e.g. "1200 rows".
			return string.Format("The resultset returned by the SQL statement has {0} rows, exceeding the threshold set of {1} rows.", this.ActualValue.ToString(), this.Threshold.ToString());
		}

		/// <summary>
		/// Gets the threshold
		/// </summary>
		public int Threshold
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the actual value of the analysis issue.
		/// </summary>
		public int ActualValue
		{
			get;
			private set;
		}
	}
}
