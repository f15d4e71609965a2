using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Carries both the limit and the measured count, so the text can show how far the limit was
    /// exceeded.
    /// </summary>
    [System.Serializable]
    public class SelectsInLoopAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// Neither value is checked. The caller decides that actualvalue is over threshold.
        /// </summary>
        public SelectsInLoopAlert(int threshold, int actualvalue)
            : base(AlertType.SelectsInLoop)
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
            // For example, ActualValue 25 and Threshold 10 give "25 selects were executed in a
            // loop, which exceeds the threshold set of 10 ...".
            return string.Format("{0} selects were executed in a loop, which exceeds the threshold set of {1} allowed selects in a loop.",
                ActualValue.ToString(), Threshold.ToString());
        }
        #endregion

        #region Misc Properties
        public int Threshold { get; private set; }
        public int ActualValue { get; private set; }
        #endregion
    }
}
