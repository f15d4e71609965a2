using System;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    /// <summary>
    /// Raised for a command that ran on the same thread as an open transaction but outside it.
    /// </summary>
    [System.Serializable]
    public class CommandOutsideTransactionAlert : AlertBase
    {
        #region Ctor
        /// <summary>
        /// Takes no data. The description is fixed for this alert type.
        /// </summary>
        public CommandOutsideTransactionAlert()
            : base(AlertType.CommandOutsideTransaction)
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
            // There are no placeholders, so literal braces would make string.Format throw.
            return string.Format("The command was executed outside a running transaction on the same thread as the " +
                "transaction, which could lead to deadlocks.");
        }
        #endregion
    }
}
