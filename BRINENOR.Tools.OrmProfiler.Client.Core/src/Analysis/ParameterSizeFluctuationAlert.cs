/*
 * Builds the alert text for a command that ran with differing parameter sizes, listing each given
 * parameter as name and size in ordinal order. The parameters are kept from construction and read
 * only when the description is built.
 */
using System.Linq;
using System.Collections.Generic;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
    [System.Serializable]
    public class ParameterSizeFluctuationAlert : AlertBase
    {
        /// <summary>
        /// Holds the caller's sequence reference, so it is enumerated late, inside
        /// CreateDescription.
        /// </summary>
        private IEnumerable<Parameter> _fluctuatingParameters;

        #region Ctor
        public ParameterSizeFluctuationAlert(IEnumerable<Parameter> fluctuatingParameters)
            : base(AlertType.ParameterSizeFluctuation)
        {
            _fluctuatingParameters = fluctuatingParameters;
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
            string parameters = string.Empty;
            // Null or empty input leaves the suffix empty, so only the fixed sentence is returned.
            if(_fluctuatingParameters != null && _fluctuatingParameters.Any())
            {
                // Example: "@b" with ordinal 1 and size 50, and "@a" with ordinal 0 and size 10,
                // give " Involved parameters: @a(10), @b(50)".
                parameters = string.Format(" Involved parameters: {0}",
                                string.Join(", ",
                                    _fluctuatingParameters.OrderBy(p=>p.Ordinal).Select(p=>string.Format("{0}({1})", p.Name, p.Size)).ToArray()));
            }
            return string.Format("The same command was executed with different length/size values for one or more parameters. "+
                "This causes execution plan cache invalidation, mitigating execution plan caching.{0}", parameters);
        }
        #endregion
     }
}
