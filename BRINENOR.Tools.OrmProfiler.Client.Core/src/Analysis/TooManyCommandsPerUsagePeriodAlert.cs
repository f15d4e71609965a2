using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Counts commands run between one connection Open and its Close.
    /// </summary>
    [System.Serializable]
    public class TooManyCommandsPerUsagePeriodAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// threshold comes from TooManyCommandsPerUsagePeriodThreshold. actualvalue is the count
        /// observed in that usage period.
        /// </summary>
        public TooManyCommandsPerUsagePeriodAlert(int threshold, int actualvalue)
            : base(AlertType.TooManyCommands)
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
            // For example, 150 commands against a threshold of 100 give "150 Commands were
            // executed ... threshold  of 100.".
            return string.Format("{0} Commands were executed in the same connection usage period, which exceeds the set threshold  of {1}.",
                ActualValue.ToString(), Threshold.ToString());

        }
        #endregion

        #region Misc Properties
        public int Threshold { get; private set; }
        public int ActualValue { get; private set; }
        #endregion
    }
}
