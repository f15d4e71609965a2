using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Times are in milliseconds, matching the Slow Data Read threshold in
    /// RealTimeAnalysisSettings.
    /// </summary>
    [System.Serializable]
    public class SlowDataReadAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// Both values are in milliseconds. Whether actualvalue exceeds threshold is not checked
        /// here.
        /// </summary>
        public SlowDataReadAlert(double threshold, double actualvalue)
            : base(AlertType.SlowDataRead)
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
            // "N4" gives four decimals with group separators in the current culture. For example,
            // 1234.5 gives "1,234.5000" under an English culture.
            return string.Format("The data returned from the SQL statement was read and consumed in {0} milliseconds, " +
                "exceeding the threshold set of {1} milliseconds.", ActualValue.ToString("N4"), Threshold.ToString("N4"));
        }
        #endregion

        #region Misc Properties
        public double Threshold { get; private set; }
        public double ActualValue { get; private set; }
        #endregion
    }
}
