using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Takes no data. Only the alert type identifies the case.
    /// </summary>
    [System.Serializable]
    internal class UndisposedConnectionAlert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// Carries no connection details. The alert's link to its connection is kept outside this
        /// class.
        /// </summary>
        public UndisposedConnectionAlert()
            : base(AlertType.ConnectionNotDisposed)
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
            // There are no placeholders, so string.Format returns the text unchanged.
            return string.Format("The connection was not disposed.");
        }
        #endregion
    }
}
