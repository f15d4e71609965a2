using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Times are in milliseconds, matching SlowSQLStatementThreshold.
    /// </summary>
    [System.Serializable]
    public class SlowSQLExecutionAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// Both values are in milliseconds and are stored as given. The comparison is made by the
        /// caller.
        /// </summary>
        public SlowSQLExecutionAlert(double threshold, double actualvalue)
            : base(AlertType.SlowSQLStatement)
        {
            Threshold = threshold;
            ActualValue = actualvalue;
        }
        #endregion

        #region Base class overrides
        /// <summary>
        /// Creates the description text. Invoked when this Alert is created which is related to an AnalysisData object
        /// which has no description set.
        /// </summary>
        /// <returns></returns>
        protected override string CreateDescription()
        {
            // "N4" gives four decimals. For example, 1500.25 with threshold 1000 gives
            // "1,500.2500" and "1,000.0000" in an English culture.
            return string.Format("Executing the SQL statement took {0} milliseconds, exceeding the threshold " +
                "set of {1} milliseconds.",
                ActualValue.ToString("N4"), Threshold.ToString("N4"));
        }
        #endregion

        #region Misc Properties
        public double Threshold { get; private set; }
        public double ActualValue { get; private set; }
        #endregion
    }
}
