using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Same shape as SelectsInLoopAlert, but for update statements.
    /// </summary>
    [System.Serializable]
    public class UpdatesInLoopAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// Stored as given. The caller is responsible for actualvalue exceeding threshold.
        /// </summary>
        public UpdatesInLoopAlert(int threshold, int actualvalue)
            : base(AlertType.UpdatesInLoop)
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
            // For example, ActualValue 30 and Threshold 5 give "30 updates were executed in a
            // loop, which exceeds the threshold set of 5 ...".
            return string.Format("{0} updates were executed in a loop, which exceeds the threshold set of {1} allowed updates in a loop.",
                ActualValue.ToString(), Threshold.ToString());
        }
        #endregion

        #region Misc Properties
        public int Threshold { get; private set; }
        public int ActualValue { get; private set; }
        #endregion
    }
}
