using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents a "massive SQL statement" issue. This is an SQL statement which is considered to be too large.
	/// </summary>
	[Serializable]
	public class MassiveSQLStatementAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="threshold">Threshold for this analysis issue</param>
		/// <param name="actualvalue">Actual value for this analysis issue</param>
		public MassiveSQLStatementAlert(int threshold, int actualvalue) : base(AlertType.MassiveSQLStatement)
		{
			// Both values are lengths of the SQL text in characters; the default threshold in
			// AnalysisSettings is 4096.
			this.Threshold = threshold;
			this.ActualValue = actualvalue;
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// The int arguments are formatted by string.Format directly with no format string,
			// giving plain digits such as "5000".
			return string.Format("The SQL statement has a length of {0} characters, exceeding the threshold set of {1} characters. If this statement is created from a LINQ query, it's likely the time taken to produce the SQL statement (which isn't interceptable) is rather high.", this.ActualValue, this.Threshold);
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
