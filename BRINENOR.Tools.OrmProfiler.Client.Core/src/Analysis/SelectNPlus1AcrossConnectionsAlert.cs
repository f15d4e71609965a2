using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Has no values of its own. The text depends only on the alert type.
    /// </summary>
    [System.Serializable]
    internal class SelectNPlus1AcrossConnectionsAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// No count is kept here, unlike SelectNPlus1Alert, so the text cannot say how many times
        /// the select was repeated.
        /// </summary>
        public SelectNPlus1AcrossConnectionsAlert()
            : base(AlertType.SelectNPlus1AcrossConnections)
        {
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
            // The text has no placeholders, so string.Format only returns it unchanged. Literal
            // braces added here would make it throw.
            return string.Format("This select command was repeated consecutively across multiple connections, and is considered " +
                "being part of a 'SELECT N+1' situation.");
        }
        #endregion
    }
}
