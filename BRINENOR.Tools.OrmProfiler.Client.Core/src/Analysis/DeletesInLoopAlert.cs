using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an DELETE in loop issue.
	/// </summary>
	[Serializable]
	public class DeletesInLoopAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public DeletesInLoopAlert(int threshold, int actualvalue) : base(AlertType.DeletesInLoop)
		{
			// ActualValue is the number of deletes executed in the loop, compared against
			// DeletesInLoopThreshold, which defaults to 3.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// Counts are printed with plain ToString, e.g. "5 deletes were executed in a loop".
			return string.Format("{0} deletes were executed in a loop, which exceeds the threshold set of {1} allowed deletes in a loop.", this.ActualValue.ToString(), this.Threshold.ToString());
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
