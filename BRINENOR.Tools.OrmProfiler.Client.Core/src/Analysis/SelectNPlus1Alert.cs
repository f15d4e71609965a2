using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Records how often one select was repeated on a single open connection.
    /// </summary>
    [System.Serializable]
    public class SelectNPlus1Alert : AlertBase
    {

        #region Ctor
        /// <summary>
        /// actualvalue is the repeat count. It is shown verbatim in the description and is not
        /// checked against any threshold here.
        /// </summary>
        public SelectNPlus1Alert(int actualvalue)
            : base(AlertType.SelectNPlus1)
        {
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
            // ActualValue.ToString() formats with the current culture. For example, 12 gives
            // "repeated 12 times".
            return string.Format("This select command was repeated {0} times over the same open connection, and is considered " +
                "being part of a 'SELECT N+1' situation.", ActualValue.ToString());
        }
        #endregion

        #region Misc Properties
        public int ActualValue { get; private set; }
        #endregion
    }
}
