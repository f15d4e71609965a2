using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an "too many commands per second" issue.
	/// </summary>
	[Serializable]
	public class TooManyCommandsPerSecondAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public TooManyCommandsPerSecondAlert(int threshold, int actualvalue) : base(AlertType.TooManyCommandsPerSecond)
		{
			// Both values are counts per second; they cannot be changed after construction.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// Integers are shown without separators, e.g. "150 commands were executed per second".
			return string.Format("{0} commands were executed per second, which exceeds the set threshold of {1}.", this.ActualValue.ToString(), this.Threshold.ToString());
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
