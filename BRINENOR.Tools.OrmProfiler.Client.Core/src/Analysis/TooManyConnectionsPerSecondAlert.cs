using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an "too many connections per second" issue.
	/// </summary>
	[Serializable]
	public class TooManyConnectionsPerSecondAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public TooManyConnectionsPerSecondAlert(int threshold, int actualvalue) : base(AlertType.TooManyConnectionsPerSecond)
		{
			// Passes AlertType.TooManyConnectionsPerSecond to the base, so this alert has its own type
			// value and can be told apart from TooManyCommandsPerSecondAlert by type.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// Plain int ToString uses no grouping, so 1500 is shown as "1500".
			return string.Format("{0} connections were opened per second, which exceeds the set threshold of {1}.", this.ActualValue.ToString(), this.Threshold.ToString());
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
