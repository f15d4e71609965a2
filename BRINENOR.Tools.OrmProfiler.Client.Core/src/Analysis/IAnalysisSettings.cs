using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection.Emit;
using System.Resources;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Settings that pick which analysis functions are available and describe themselves in one
	/// line.
	/// </summary>
	public interface IAnalysisSettings
	{
		/// <summary>
		/// Clones self.
		/// </summary>
		/// <returns></returns>
		IAnalysisSettings Clone();

		/// <summary>
		/// Retrieves the list of analysisfunction definitions.
		/// </summary>
		/// <returns>list of analysis function definitions available for usage</returns>
		List<AnalysisFunctionDefinition> GetAnalysisFunctionDefinitions();

		/// <summary>
		/// Returns a textual 1-liner describing this analysissettings instance.
		/// </summary>
		string AnalysisSettingsDescription { get; }

	}
}
